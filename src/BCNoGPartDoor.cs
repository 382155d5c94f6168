/*
 * Turns on this object's Animator once, on the first frame the main camera is within 1536 units.
 */
using UnityEngine;

public class BCNoGPartDoor : MonoBehaviour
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
			if (dist < 1536)
			{
				xmood = 1;
				gameObject.GetComponent<Animator>().enabled = true;
			}
		}
	}
}
