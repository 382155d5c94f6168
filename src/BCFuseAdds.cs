/*
 * Forwards a press to its grandparent as a BCOpenCards message.
 */
using UnityEngine;

public class BCFuseAdds : MonoBehaviour {

	public void PressedAC(){
		transform.parent.parent.SendMessage ("BCOpenCards");
	}
}
