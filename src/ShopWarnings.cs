/*
 * Forwards buy and close presses to the parent's ClickedWarningBuy and WarningClose.
 */
using UnityEngine;

public class ShopWarnings : MonoBehaviour {
	
	public void PressedBuy()
	{	
		transform.parent.SendMessage("ClickedWarningBuy");
	}
	public void PressedClose()
	{	
		transform.parent.SendMessage("WarningClose");
	}
	
}
