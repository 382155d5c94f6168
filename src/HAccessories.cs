/*
 * Lays rows of clones of the acc child along local x, 192 units apart, alternating the z-scale
 * sign so every other clone is mirrored.
 */
using UnityEngine;

public class HAccessories : MonoBehaviour {

	public void DynimAssos(int cnt){
		ax = 192;
		BCSetObjects(cnt*3);
	}
	public void OfGrelly(int cnt){
		// Continues after the last row with a 512 gap: DynimAssos(1) fills 192, 384 and 576,
		// leaving ax at 768, and OfGrelly(1) then starts at 1280.
		ax += 512;
		BCSetObjects(cnt*3);
	}
	void BCSetObjects(int cnt){
		Transform model = transform.Find("acc");
		for(int i=0 ; i<cnt ; i++){
			Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
			bob.parent = model.parent ;
			bob.localPosition = new Vector3(ax,0,0);
			bob.localRotation = model.localRotation ;
			if(i%2==0){
				bob.localScale = new Vector3(1,1,1);
			} else {
				bob.localScale = new Vector3(1,1,-1);
			}
			bob.gameObject.isStatic = true;
			bob.gameObject.SetActive(true);
			ax += 192;
		}
	}
	public void ReturnFabric(){
		foreach (Transform child in transform){
			if(child.gameObject.activeSelf){
				Destroy(child.gameObject);
			}
		}
	}
	float ax;
}
