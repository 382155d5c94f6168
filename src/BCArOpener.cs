/*
 * Replays the openar Animator state each time this object is enabled.
 */
using UnityEngine;

public class BCArOpener : MonoBehaviour {
	void OnEnable () {
		GetComponent<Animator>().Play("openar");
	}
}
