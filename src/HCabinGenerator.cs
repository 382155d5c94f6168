/*
 * On enable, stacks five clones of the cab child downward at y = -12.12 to -36.36, since yt drops
 * by 6.06 before each use, then activates every inactive child, the template included.
 */
using UnityEngine;

public class HCabinGenerator : MonoBehaviour {

	void OnEnable () {
		HSetCabins();
	}
	void HSetCabins(){
		Transform model = transform.Find("cab");
		float yt = -6.06f;
		for(int i=0 ; i<5 ; i++){
			Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
			bob.parent = model.parent ;
			yt -= 6.06f ;
			bob.localPosition = new Vector3(0,yt,0);
			bob.localRotation = model.localRotation ;
			bob.localScale = new Vector3(1,1,1);
			bob.gameObject.SetActive(true);
		}
		HAllEnable();
	}
	void HAllEnable(){
		foreach (Transform child in transform){
			if(!child.gameObject.activeSelf){
				child.gameObject.SetActive(true);
			}
		}
	}
}
