/*
 * Follows the same camera distance stages as an elevator head, but stage two enables the door
 * child's Animator instead of its own. Its own Animator starts only when HGoEle runs, and after a
 * stop it hides itself two seconds later.
 */
using UnityEngine;
using System.Collections;

public class HupperElevator : MonoBehaviour {

	private int xmood;
	public AudioSource sfx;

	private void Update () {
		if (xmood < 3) {
			
			if (Camera.main == null) return;
			int dist = (int)Vector3.Distance (transform.position, Camera.main.transform.position);
			if (xmood == 0 && dist < 1280) {
				xmood = 1;
				Camera.main.transform.root.transform.SendMessage ("BCFrontOfHele");
			} 
			if (xmood == 1 && dist < 1024) {
				xmood = 2;
				transform.Find ("door").gameObject.GetComponent<Animator> ().enabled = true;
			} 
			if (xmood == 2 && dist < 384) {
				xmood = 3;
				Camera.main.transform.root.transform.SendMessage ("HeleSpeed");
			} 
		} 
	}
	private void BCSetPosThis()
	{
		transform.localPosition = new Vector3(1024,-896,-864);
	}
	public void HGoEle ()
	{
		gameObject.GetComponent<Animator> ().enabled = true;
	}
	public void HTurnCam ()
	{
		Transform hcam = transform.Find ("down").Find ("mainroot").Find ("hver").transform;
		hcam.gameObject.GetComponent<Animator> ().Play ("hacame");
	}
	public void SetNextStep ()
	{
		// The fixed local position is applied before HNextAfterHupper is sent, and SendMessage
		// runs the receiver at once, so the receiver finds the elevator already moved.
		BCSetPosThis();
		transform.Find ("down").Find ("mainroot").SendMessage ("HNextAfterHupper");
		sfx.Play ();
	}
	public void HeleReturn()
	{
		Transform hcam = transform.Find ("down").Find ("mainroot").Find ("hver").transform;
		hcam.gameObject.GetComponent<Animator> ().Play ("hacago");
	}
	public void HeleDownStop()
	{
		transform.Find ("down").Find ("mainroot").SendMessage ("HeleStopped");
		StartCoroutine(DisableHup());
	}
	public void ClearArefs()
	{
		transform.Find ("down").Find ("mainroot").SendMessage ("ClearArefs");
	}
	/// <summary>
	/// The coroutine runs on this object, so the two-second wait ends early if the object is
	/// disabled before it finishes.
	/// </summary>
	private IEnumerator DisableHup()
	{
		yield return new WaitForSeconds(2.0f);
		gameObject.SetActive(false);
	}
}
