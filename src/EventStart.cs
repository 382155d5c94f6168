/*
 * Tells the root's "activities" child to run LetsToPlay when a card is added.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventStart : MonoBehaviour {
	public void AddCard() {
		transform.root.Find ("activities").SendMessage ("LetsToPlay");
	}
}
