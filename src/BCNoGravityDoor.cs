/*
 * Opens the entry to the no-gravity area. On the first frame the main camera is within 1280 units,
 * it sends BCGrAreaWait to the camera's root and plays opennog on the Animator two levels up. It
 * then removes this component so nothing repeats.
 */
using System;
using UnityEngine;

public class BCNoGravityDoor : MonoBehaviour
{
	private int xmood;
	public Transform xsetman;

	private void Update()
	{
		if (Camera.main == null)
		{
			return;
		}
		int dist = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
		if (xmood == 0 && dist < 1280)
		{
			xmood = 1;
			Camera.main.transform.root.transform.SendMessage("BCGrAreaWait");
			transform.parent.transform.parent.gameObject.GetComponent<Animator>().Play("opennog");
			UnityEngine.Object.Destroy(GetComponent("BCNoGravityDoor"));
		}
	}
}
