/*
 * On enable, clones the bef child twice under distinct random names from blue0 to blue2. One clone
 * stays at the template's spot, and the other goes to a fixed offset and is sent BSSector.
 * ReturnFabric removes every child whose name starts with blu.
 */
using UnityEngine;

public class HBlueHead : MonoBehaviour {

	void OnEnable () {
		HSetBluely();
	}
	void HSetBluely(){
		int[] pos = BCSetGarray();
		Transform model = transform.Find("bef");
		Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
		bob.parent = model.parent ;
		bob.name = "blue" + pos[0];
		bob.localPosition = model.localPosition ;
		bob.localRotation = model.localRotation ;
		bob.localScale = new Vector3(1,1,1);
		bob.gameObject.SetActive(true);
		bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
		bob.parent = model.parent ;
		bob.name = "blue" + pos[1];
		bob.localPosition = new Vector3(271.3f,-12.76f,0.5f);
		bob.localRotation = model.localRotation ;
		bob.localScale = new Vector3(1,1,1);
		bob.gameObject.SetActive(true);
		bob.SendMessage("BSSector");
	}
	int[] BCSetGarray(){
		int[] hlp = new int[3];
		for(int i=0 ; i<hlp.Length ; i++){
			hlp[i] = -1;
		}
		// Each slot is drawn from 0 to 2 and redrawn while it matches an earlier slot, so the
		// result is a permutation such as [2, 0, 1]; only the first two entries are used.
		for(int i=0 ; i<3 ; i++){
			hlp[i] = Random.Range(0,3);
			bool nyes = false ;
			while(!nyes){
				bool gyes = false ;
				for(int j=0 ; j<i ; j++){
					if(hlp[i] == hlp[j]){
						gyes = true;
						break;
					}
				}
				if(gyes){
					hlp[i] = Random.Range(0,3);
				} else {
					break;
				}
			}
		}
		return hlp ;
	}
	public void ReturnFabric(){
		foreach (Transform child in transform){
			if(child.name.StartsWith("blu")){
				Destroy(child.gameObject);
			}
		}
	}
}
