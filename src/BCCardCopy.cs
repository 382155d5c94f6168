using UnityEngine;

/// <summary>
/// A power-card slot of the card window: BCCopy copies its card, which flies to the card's head
/// and is pressed there.
/// </summary>
public class BCCardCopy : MonoBehaviour {

	public RectTransform card;

	public void BCCopy(){
		GameObject copy = Instantiate(card.gameObject, card.position, card.rotation) as GameObject;
		copy.SendMessage("PressedCard");
	}
}
