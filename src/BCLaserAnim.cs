/*
 * Starts the Animator once, the first frame the main camera is within 2560 units; xmood then stops
 * further checks.
 */
using UnityEngine;

public class BCLaserAnim : MonoBehaviour
{
public BCLaserAnim()
{
}
    private int xmood;
    void Update()
    {
        if ( xmood == 1 )
            return;
        int dist = (int)Vector3.Distance ( transform.position , Camera.main.transform.position );
        if ( Mathf.Abs(dist) < 2560 )
        {
             GetComponent<Animator>().enabled = true;
             xmood = 1;
        }
    }
}
