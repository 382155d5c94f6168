using UnityEngine;

/// <summary>
/// A power-card slot of the card window: BCCopy copies its card, and the copy is pressed onto the
/// card's head.
/// </summary>
public class BCCardCopy : MonoBehaviour {

	public RectTransform card;

	public void BCCopy(){
		GameObject copy = Instantiate(card.gameObject, card.position, Quaternion.identity) as GameObject;
		copy.SendMessage("PressedCard");
	}
}
