/*
 * Switches this object's Animator clips on enable and on back presses keyed by short names, resets
 * the stored gem count during early tutype stages, and relays spin-default and image presses by
 * SendMessage.
 */
using UnityEngine;

public class BCArrowerHead : MonoBehaviour {
	public Transform home;
	public Transform cimg;

	void OnEnable () {
		// A missing key reads as 0, and values above 2 change nothing.
		int tutype=PlayerPrefs.GetInt("tutype");
		if(tutype==2){
			transform.GetComponent<Animator>().Play("charpress");
		}
		else if(tutype<2){
			int gemcnt=PlayerPrefs.GetInt("gemcnt");
			if(gemcnt>0){
				PlayerPrefs.SetInt("gemcnt",0);
			}
		}
	}
	public void PressedBack(string nm){
		int cwt=0;
		if(nm.Equals("tfw")){
			transform.GetComponent<Animator>().Play("fusihome");
		}
		else if(nm.Equals("tfh")){
			Application.LoadLevel(0);
		}
		else if(nm.Equals("tsw")){
			transform.GetComponent<Animator>().Play("spinclose");
		}
		else{
			transform.GetComponent<Animator>().Play("charpress");
		}
	}
	public void SetSpinDef(){
		home.Find("downbar").SendMessage("SetDefaults");
	}
	public void PressedImg(){
		cimg.SendMessage("ImgeDown");
	}
}
