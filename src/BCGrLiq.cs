/*
 * Turns on this object's Animator the first time the main camera is less than 1536 units away;
 * xmood then stays 1 and the check stops.
 */
using UnityEngine;

public class BCGrLiq : MonoBehaviour {
	int xmood;
	
	// Update is called once per frame
	void Update () {
		if (xmood == 0) {
			if (Camera.main == null) return;
			int dist = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
			if (dist < 1536) {
				xmood = 1;
				gameObject.GetComponent<Animator>().enabled = true;
			}
		}
	}
	
}
