/*
 * Forwards a button press to the home object's BCGameActive receiver.
 */
using UnityEngine;

public class BCRunButton : MonoBehaviour {

	public Transform home;
	
	public void UnLimitedRun(){
		home.SendMessage("BCGameActive");
	}
	
}
