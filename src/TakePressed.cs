/*
 * On release, stops this button's animation, starts the sibling gift's animator and sends
 * PressedTake with the parent's name to the root's "activities".
 */
using UnityEngine;
using UnityEngine.UI;

public class TakePressed : MonoBehaviour {
	public void PressedDown() {
	
	}

	public void PressedUp() {
		gameObject.GetComponent<Animator> ().enabled = false;
		transform.parent.Find ("gift").GetComponent<Animator> ().enabled = true;
		transform.root.Find ("activities").SendMessage ("PressedTake", transform.parent.name);
	}
}
