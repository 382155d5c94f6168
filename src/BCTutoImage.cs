using UnityEngine;

/// <summary>
/// Tutorial image laid over a home button: pressing it presses the button beneath.
/// </summary>
public class BCTutoImage : MonoBehaviour {

	public Transform button;

	public void ImgeDown(){
		button.SendMessage("PressedCharDown");
	}
}
