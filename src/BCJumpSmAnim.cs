/*
 * Steps a texture flipbook every second Update, then hides and deactivates itself. The index rises
 * before use, so with three textures imge[1] and imge[2] are shown and the sixth frame ends it.
 */
using UnityEngine;

public class BCJumpSmAnim : MonoBehaviour
{
public BCJumpSmAnim()
{
}
    public Texture [] imge;
    private int xtime;
    private int imgeid;
    
    void Update()
    {
        xtime++;
        if ( xtime % 2 == 0 )
        {
            imgeid++;
            if ( imgeid == imge.Length )
            {
                gameObject.transform.GetComponent<MeshRenderer>().enabled = false;
                gameObject.SetActive(false);
            }
            else
            {
                transform.renderer.material.mainTexture = imge [imgeid];
            }
        }
    }
}
