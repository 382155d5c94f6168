using UnityEngine;

/// <summary>
/// Each click on this object's collider toggles BG's active state; myCheck true means the next
/// click hides BG.
/// </summary>
public class FTPL_VisibleBG : MonoBehaviour {

	public GameObject BG;

	public bool myCheck = true;

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown () {
		if (myCheck == true) {
			BG.SetActive(false);
			
			myCheck = false; 
		} else if (myCheck == false) {
			BG.SetActive(true);
			myCheck = true;
		} 
	}
}
