/*
 * Clones the part child nine times at x = 20.22, 40.44 and so on up to 181.98, renames boj after
 * this object's last name character, and then activates every inactive child, templates included.
 * missok is a static flag read and set by HBluelyObjs.
 */
using UnityEngine;

public class HBlurlyManager : MonoBehaviour {
	public static int missok ;
	// Use this for initialization
	void OnEnable () {
		HSetParts();
	}
	void HSetParts(){
		Transform model = transform.Find("part");
		float xt = 0.0f ;
		for(int i=0 ; i<9 ; i++){
			Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
			bob.parent = model.parent ;
			xt += 20.22f ;
			bob.localPosition = new Vector3(xt,0,0);
			bob.localRotation = model.localRotation ;
			bob.localScale = new Vector3(1,1,1);
		}
		model = transform.Find("boj");
		string myname = transform.name ;
		model.name = "boj" + myname.Substring(myname.Length-1,1);
		HAllEnable();
	}
	void HAllEnable(){
		foreach (Transform child in transform){
			if(!child.gameObject.activeSelf){
				child.gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// These empty handlers let BSSector and BCClearTbrks messages sent here find a receiver.
	/// </summary>
	public void BSSector(){
	}
	void BCClearTbrks(){
	}
}
