/*
 * Swaps in the animator controller loaded from Resources at "animators/maintuto" when the object
 * starts.
 */
using UnityEngine;

public class CvsTutorial : MonoBehaviour {

	void Start () {
		Animator m = gameObject.GetComponent<Animator>();
		m.runtimeAnimatorController = Resources.Load("animators/maintuto") as RuntimeAnimatorController;
	}
}
