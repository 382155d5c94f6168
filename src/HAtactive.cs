using UnityEngine;

public class HAtactive : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Moves and spins at a fixed rate per second, independent of frame rate.
		transform.Translate(Vector3.left * Time.deltaTime * 384);
		transform.Rotate(Vector3.left * Time.deltaTime * 1024);
	}
}
