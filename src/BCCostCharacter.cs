/*
 * Forwards an AddCard call to the parent as the PressedCost message.
 */
using UnityEngine;

public class BCCostCharacter : MonoBehaviour {
	
	public void AddCard(){
		transform.parent.SendMessage("PressedCost");
	}
}
