/*
 * Flings an object at a target once BCSetMove is called, starting at 256 on a first call and
 * adding 16 to its per-second speed each frame. The object is destroyed 0.15 seconds later.
 */
using UnityEngine;

public class BCIsoGoRunner : MonoBehaviour
{
public BCIsoGoRunner()
{
}
    private Transform target;
    private int xmood;
    private float spd;
    public void BCSetMove ( Transform trg )
    {
        xmood = 1;
        target = trg;
        spd+=256;
        Destroy ( gameObject , .15f );
    }
    void Update()
    {
        if ( xmood == 1 )
        {
            spd += 16;
            transform.position = Vector3.MoveTowards ( transform.position , target.position , Time.deltaTime * spd );
        }
    }
}
