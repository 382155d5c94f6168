/*
 * Sends PressedAddCard to the root object when called.
 */
using UnityEngine;

public class FusionAddCard : MonoBehaviour {
	public void AddCard(){
		transform.root.SendMessage("PressedAddCard");
	}
}
