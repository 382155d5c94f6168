/*
 * Forwards buy and close presses to the parent; NoExit and ExitGame do nothing.
 */
using UnityEngine;

public class FusionWarnings : MonoBehaviour {
	
	public void PressedBuy()
	{	
		transform.parent.SendMessage("ClickedWarningBuy");
	}
	public void PressedClose()
	{	
		transform.parent.SendMessage("WarningClose");
	}
	public void NoExit(){
		
	}
	

	public void ExitGame(){
		
	}

	
}
