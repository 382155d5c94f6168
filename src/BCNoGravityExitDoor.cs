/*
 * Opens the exit of the no-gravity area. On the first frame the main camera is within 2048 units,
 * it sends BCExitGrArea to the camera's root and plays opennog on the Animator two levels up. It
 * then removes this component.
 */
using System;
using UnityEngine;

public class BCNoGravityExitDoor : MonoBehaviour
{
	private int xmood;

	private void Update()
	{
		if (xmood == 0)
		{
			if (Camera.main == null)
			{
				return;
			}
			int dist = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
			if (dist < 2048)
			{
				xmood = 1;
				Camera.main.transform.root.transform.SendMessage("BCExitGrArea");
				transform.parent.transform.parent.gameObject.GetComponent<Animator>().Play("opennog");
				UnityEngine.Object.Destroy(GetComponent("BCNoGravityExitDoor"));
			}
		}
	}
}
