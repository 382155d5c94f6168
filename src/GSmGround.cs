/*
 * Starts this object's Animator once the main camera comes close enough, with public helpers to
 * pause it, show the explosion effect and destroy the object.
 */
using UnityEngine;

public class GSmGround : MonoBehaviour {
	public Transform bfx ;

	int xtime ;
	// Update is called once per frame
	void Update () {
		if(state == 0){
			xtime ++ ;
			if(xtime % 4 == 0){
				if(Camera.main == null){
					return;
				}
				int mdis = (int)Vector3.Distance(transform.position,Camera.main.transform.position);
				// A crdis of 0 means unset: the first check within 2048 units fixes the trigger
				// radius at 1440, or 1540 when the camera's root is not tagged "0".
				if(crdis == 0 && mdis < 2048){
					BCSetBoDis();
					return;
				}
				if(mdis < crdis){
					float iz = transform.parent.transform.localScale.z ;
					if(iz < 0){
						transform.Find("ch").Find("smo").localEulerAngles = new Vector3(-30,-30,60);
					}
					GetComponent<Animator>().enabled = true;
					state = 1;
				} else {
					xtime = 0;
				}
			}
		}
	}
	private int state ;
	void BCSetBoDis(){
		if(Camera.main.transform.root.tag.Equals("0")){
			crdis = 1440 ;
		} else {
			crdis = 1540 ;
		}
	}
	int crdis ;
	public void BCStopBomb(int st){
		if(state == 0){
			return ;
		}
		// A value of 1 pauses the Animator and any other value resumes it; calls before triggering
		// are ignored.
		if(st == 1){
			GetComponent<Animator>().enabled = false ;
		} else {
			GetComponent<Animator>().enabled = true ;
		}
	}
	public void Expooo(){
		transform.Find("exp").gameObject.SetActive(true);
		transform.parent.Find("grpd").Find("smk").gameObject.SetActive(true);
		bfx.audio.PlayOneShot(bfx.audio.clip);
	}
	public void SmClear(){
		Destroy(this.gameObject);
	}
}
