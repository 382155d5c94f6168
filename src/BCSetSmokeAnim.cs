/*
 * Plays a texture flipbook, moving one frame every second Update. After the last frame it hides
 * the mesh and removes this component.
 */
using UnityEngine;

public class BCSetSmokeAnim : MonoBehaviour {

	public Texture [] imge;
	private int xtime=0;
	private int imgeid;

	void Update () {
		xtime++;
		if(xtime%2==0)
		{
		imgeid++;
			if(imgeid==imge.Length)
			{
				transform.GetComponent<MeshRenderer>().enabled=false;
				Destroy(gameObject.GetComponent("BCSetSmokeAnim"));
			}
			else
			{transform.renderer.material.mainTexture = imge [imgeid];}
		}
	}
}
