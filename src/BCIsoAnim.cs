/*
 * Moves an item toward the player and swaps its look, driven by two level-time deadlines in
 * BCControll. While misost is still ahead of the rounded level time, the iso child shows the
 * mission texture with a green laser; after that it shows the plain texture with a yellow one.
 * While maidst is ahead, the item chases the head object, and within 160 units it stops animating
 * and clings to an offset point. BCPileMove overrides both.
 */
using UnityEngine;

public class BCIsoAnim : MonoBehaviour
{
public BCIsoAnim()
{
}
    private Transform target;
    private int xmood;
    private float spd;
    private int xtime;
    private int xmeshid;
    
    void Update()
    {
        // Pressing L sets misost to 1000 seconds, so the mission look holds until the level has
        // run that long.
        if ( Input.GetKeyDown(KeyCode.L) )
        {
            BCControll.misost = 1000;
        }
        if ( xmeshid == 0 )
        {
            if ( BCControll.misost > Mathf.Round ( Time.timeSinceLevelLoad ) )
            {
                xmeshid=1;
                if ( transform.Find("iso") != null )
                {
                    transform.Find("iso").renderer.material.mainTexture = (Texture)Resources.Load("misimage/misotxt" , typeof(Texture));
                    transform.Find("iso").Find("Laser").renderer.material.color = new Color(.3f , 1 , 0 );
                }
            }
        }
        else if ( xmeshid == 1 )
        {
            if ( BCControll.misost < Mathf.Round ( Time.timeSinceLevelLoad ) )
            {
                xmeshid=0;
                if ( transform.Find("iso") != null )
                {
                    transform.Find("iso").renderer.material.mainTexture = (Texture)Resources.Load("misimage/isotxt" , typeof(Texture));
                    transform.Find("iso").Find("Laser").renderer.material.color = new Color(1 , 1 , 0 );
                }
            }
        }
        if ( xmood == 0 )
        {
            if ( BCControll.maidst > Mathf.Round ( Time.timeSinceLevelLoad ) )
            {
                BCSetMove();
            }
        }
        else if ( xmood == 1 )
        {
            // If maidst runs out before the head is reached, the animation resumes and the chase
            // can restart. This check comes first, so the distance test below sees xmood already
            // reset.
            if ( BCControll.maidst < Mathf.Round ( Time.timeSinceLevelLoad ) )
            {
                GetComponent<Animator>().enabled = true;
                xmood = 0;
            }
        }
        if ( xmood == 7 )
        {
            spd += 4;
            Vector3 tvec = new Vector3(target.position.x , target.position.y , (target.position.z+16));
            transform.position = Vector3.MoveTowards ( transform.position , tvec , Time.deltaTime * spd );
        }
        if ( xmood == 1 )
        {
            int dist = (int) Vector3.Distance ( transform.position , target.position );
            if ( dist < 160 )
            {
                xmood = 2;
                GetComponent<Animator>().enabled = false;
            }
        }
        else if ( xmood == 2 )
        {
            Vector3 tvec = new Vector3(target.position.x-2 , target.position.y+8 , (target.position.z+8));
            // Moves spd units, 12 after BCSetMove, every frame with no deltaTime scaling.
            transform.position = Vector3.MoveTowards ( transform.position , tvec , spd );
        }
    }
    
    /// <summary>
    /// Flips the flag but always applies the mission texture; the next Update may switch back if
    /// the flag disagrees with misost.
    /// </summary>
    public void BCChangeMesh()
    {
        if ( xmeshid == 0 )
        {
            xmeshid=1;
        }
        else
        {
             xmeshid=0;
        }
        transform.Find("iso").renderer.material.mainTexture = (Texture)Resources.Load("misimage/misotxt" , typeof(Texture));
    }
    
    private void BCSetMove()
    {
        xmood = 1;
        target = Camera.main.transform.parent.parent.parent.Find("head").transform;
        spd = 12;
    }
    
    /// <summary>
    /// Speed starts at 640 and grows by 4 each frame; the object is destroyed 0.12 seconds later
    /// whether or not it arrives.
    /// </summary>
    public void BCPileMove( Transform trg )
    {
        GetComponent<Animator>().enabled = false;
        xmood = 7;
        target = trg;
        spd=640;
        Destroy ( gameObject , .12f );
    }
}
