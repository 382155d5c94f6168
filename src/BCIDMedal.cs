/*
 * Starts a medal's animation and sound once, the first frame the main camera comes within 640
 * units.
 */
using UnityEngine;

public class BCIDMedal : MonoBehaviour
{
public BCIDMedal()
{
}
    private int xmood;
    
    void Start ()
    {
        // The saved effects volume is cut to a whole percent: 0.755 becomes 75, which scales the
        // clip volume by 0.75.
        int val = (int)( PlayerPrefs.GetFloat ( "sfxvol" ) * 100 );
        audio.volume = audio.volume * val / 100;
    }
    
    void Update () 
    {
        if ( xmood == 0 )
        {
            if ( Camera.main == null )
                return;
            int dist = (int) Vector3.Distance ( transform.position , Camera.main.transform.position );
            if ( dist < 640 )
            {
                xmood = 1;
                gameObject.GetComponent<Animator>().enabled = true;
                audio.Play();
            }
        }
    }
}
