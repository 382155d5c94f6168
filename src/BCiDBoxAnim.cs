/*
 * Keeps this object hidden until the main camera comes close, then shows it and slides it left
 * until it passes x = -256, where its parent is destroyed.
 */
using UnityEngine;

public class BCiDBoxAnim : MonoBehaviour {
	int xmood;
	float srate = 1;
	int xspeed = 512;

	void Update () {
		switch(xmood){
		case 0:
			if(Camera.main == null) return;
			int s = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
			if(s < (1080 + 880)){
				gameObject.renderer.enabled = true;
				srate = BCSceneManager.speedrate;
				// The scene speed rate is applied once on the switch to state 1; at rate 1.5 the
				// 512 speed becomes 768 units per second.
				xspeed = (int)(xspeed * srate);
				xmood = 1;
			}
		break;
		case 1:
			transform.Translate(Vector3.left * Time.deltaTime * xspeed);
			if(transform.localPosition.x < -256){
				Destroy(transform.parent.gameObject);
			}
		break;
		}
	}
}
