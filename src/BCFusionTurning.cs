/*
 * Spins this object about local Y every frame by a constant 0.256 degrees plus touch drags, until
 * BCFusPos pins it at 10 degrees; BCGoonTurn resumes the spin.
 */
using UnityEngine;

public class BCFusionTurning : MonoBehaviour {
	int sendcnt;
	bool isFusPos = false;

	public void BCSetDefault () {
		transform.localEulerAngles = new Vector3(0, 10.0f, 0);
		isFusPos = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isFusPos) return;
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				// A 10-pixel rightward drag subtracts 12.8 degrees in that frame.
				float cval = Input.GetTouch(0).deltaPosition.x*1.28f;
				transform.localEulerAngles -= new Vector3(0, cval, 0);
			}
		}
		transform.localEulerAngles -= new Vector3(0, 0.256f, 0);
	}

	public void BCFusPos() {
		transform.localEulerAngles = new Vector3(0, 10.0f, 0);
		isFusPos = true;
	}

	public void BCGoonTurn() {
		isFusPos = false;
	}

}
