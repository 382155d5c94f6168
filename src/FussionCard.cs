/*
 * Forwards card events to the head RectTransform through SendMessage and destroys the card on
 * request.
 */
using UnityEngine;

public class FussionCard : MonoBehaviour {
	public RectTransform head;

	public void Fusinoud(int type){
		head.SendMessage("Fusinoud", type);
	}
	public void CardWillGoing(){
		head.SendMessage("CardWillGo");
	}

	public void PressedCard(){
		// The card is reparented under head before head is told it was pressed.
		transform.parent = head.transform;
		head.SendMessage("PressedCard");
	}

	public void Destrown(){
		Destroy(gameObject);
	}
}
