using UnityEngine;

public class FTPL_DeadTime : MonoBehaviour {

	public float deadTime;

	void Awake(){
		// The object is destroyed deadTime seconds after it wakes; zero removes it once the
		// current frame ends.
		Destroy (gameObject, deadTime);
	}

	// Update is called once per frame
	void Update () {

	}
}
