/*
 * Moves an elevator head through three distance stages as the main camera approaches, then exposes
 * methods that play animations and sound and send named messages to the camera root, the parent
 * and the down/mainroot child.
 */
using UnityEngine;

public class HelevatorHead : MonoBehaviour {

	private int xmood;
	public AudioSource sfx;

	private void Update () {
		// The three ifs are not exclusive, so stages cascade: if the camera is first found 300
		// units away, xmood goes from 0 to 3 in one frame, sending BCFrontOfHele, enabling the
		// Animator and sending HeleSpeed together.
		if (xmood < 3) {	
			if (Camera.main == null) return;
			int dist = (int)Vector3.Distance (transform.position, Camera.main.transform.position);
			if (xmood == 0 && dist < 1280) {
				xmood = 1;
				Camera.main.transform.root.transform.SendMessage ("BCFrontOfHele");
			} 
			if (xmood == 1 && dist < 1024) {
				xmood = 2;
				gameObject.GetComponent<Animator> ().enabled = true;
			} 
			if (xmood == 2 && dist < 384) {
				xmood = 3;
				Camera.main.transform.root.transform.SendMessage ("HeleSpeed");
			} 
		} 
	}
	public void HTurnCam ()
	{
		Transform hcam = transform.Find ("down").Find ("mainroot").Find ("hver").transform;
		hcam.gameObject.GetComponent<Animator> ().Play ("hacame");
	}
	public void HGoEle ()
	{
		gameObject.GetComponent<Animator> ().Play ("down");
	}
	private void PlaySfx()
	{
		sfx.PlayOneShot(sfx.clip);
	}
	public void SetNextStep ()
	{
		transform.Find ("down").Find ("mainroot").SendMessage ("HNextStep");
		sfx.Play ();
	}
	public void HeleReturn()
	{
		Transform hcam = transform.Find ("down").Find ("mainroot").Find ("hver").transform;
		hcam.gameObject.GetComponent<Animator> ().Play ("hacago");
	}
	public void HeleDownStop ()
	{
		sfx.Stop ();
		transform.parent.SendMessage("ReturnFabric");
		transform.Find ("down").Find ("mainroot").SendMessage ("HeleStopped");
	}
	public void HeleTag()
	{
		transform.Find ("down").tag = "hele";
	}
}
