using UnityEngine;

/// <summary>
/// Each click on this object's collider toggles camObject's Animator between paused, at speed 0,
/// and normal speed; myCheck true means the next click pauses it.
/// </summary>
public class FTPL_StopCam : MonoBehaviour {

	public GameObject camObject;

	private Animator camAnim;

	public bool myCheck = true;

	void Start () {
	
		camAnim = camObject.GetComponent<Animator> ();

	}
	
	void OnMouseDown () {

		if (myCheck == true) {
			camAnim.speed = 0f;

			myCheck = false; 
		} else if (myCheck == false) {
			camAnim.speed = 1f;
			myCheck = true;
				} 
	}
}
