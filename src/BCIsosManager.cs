/*
 * Wakes a group once the main camera is within 1536 units: every child's Animator starts, and the
 * group is destroyed 18 seconds later.
 */
using UnityEngine;

public class BCIsosManager : MonoBehaviour
{
public BCIsosManager()
{
}
    private int xmood;
    void Update()
    {
        if ( xmood > 0 )
            return;
        int dist = (int)Vector3.Distance ( transform.position , Camera.main.transform.position );
        if ( Mathf.Abs(dist) < 1536 )
        {
            BCSetChild();
        }
    }
    
    private void BCSetChild()
    {
        foreach(Transform child in transform)
        {
             child.GetComponent<Animator>().enabled = true;
        }
        xmood=1;
        Destroy ( gameObject , 18 );
    }
    
    /// <summary>
    /// Setting xmood to 2 lets this run only once, and it also works before the wake-up.
    /// </summary>
    public void BCTouchedPile ( Transform tar )
    {
        if ( xmood > 1 )
            return;
        foreach(Transform child in transform)
        {
             child.SendMessage("BCPileMove" , tar );
        }
        xmood=2;
    }
}
