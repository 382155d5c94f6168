/*
 * Starts a door's Animator once, the first frame the main camera comes within 1024 units; xmood
 * then stops the check.
 */
using UnityEngine;

public class BCIDDoor : MonoBehaviour
{
public BCIDDoor()
{
}
    private int xmood;
    void Update() 
    {

        if ( xmood == 0 )
        {
            if ( Camera.main == null )
                return;
            int dist = (int) Vector3.Distance ( transform.position , Camera.main.transform.position );
            if ( dist < 1024 )
            {
                xmood = 1;
                gameObject.GetComponent<Animator>().enabled = true;
            }
        }
    }
}
