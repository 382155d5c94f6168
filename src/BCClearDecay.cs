/*
 * Culls active non-hill children that have fallen behind the main camera, and on request clears
 * those near it and then asks the parent to handle tbrk clones.
 */
using UnityEngine;

public class BCClearDecay : MonoBehaviour {

	int xtime ;

	// Update is called once per frame
	void Update () {
		xtime ++;
		if(xtime % 8 == 0){
			xtime = 0;
			if(Camera.main == null){
				return;
			}
			foreach (Transform child in transform){
				if(child.gameObject.activeSelf && !child.tag.Equals("hill")){
					// Camera z 1000 culls a child at z 400 (1000 > 400 + 512); the break limits
					// each 8th-frame check to one removal.
					if(Camera.main.transform.position.z > child.position.z + 512){
						Destroy(child.gameObject);
						break;
					}
				}
			}
		}
	}
	public void BCFroClear(){
		foreach (Transform child in transform){
			if(!child.tag.Equals("hill") && child.gameObject.activeSelf){
				int dis = (int)Vector3.Distance(child.position,Camera.main.transform.position);
				if(Mathf.Abs(dis) < 1536){
					Destroy(child.gameObject);
				}
			}
		}
		transform.parent.SendMessage("BCClearTbrks");
	}
}
