/*
 * Runs its own animator while pressed; release stops it and plays the root's shop state, as
 * BCGetScene does.
 */
using UnityEngine;

public class ShopPressed : MonoBehaviour {

	
	public void PressedDown(){

			gameObject.GetComponent<Animator>().enabled=true;

		
	}
	
	public void PressedUp(){
		gameObject.GetComponent<Animator>().enabled=false;

		transform.root.GetComponent<Animator>().Play("shop");
		
	}
	
	

	public void BCGetScene(){
		
		transform.root.GetComponent<Animator>().Play("shop");
		
	}


}
