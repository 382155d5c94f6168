/*
 * Waits until the main camera comes within 6144 units, then switches on the ngarea and objects
 * children once; ClearForward passes a BCFroClear request on to the objects child.
 */
using UnityEngine;

public class BCNGHead : MonoBehaviour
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
			if (dist < 6144)
			{
				xmood = 1;
				transform.Find("ngarea").gameObject.SetActive(value: true);
				transform.Find("objects").gameObject.SetActive(value: true);
			}
		}
	}

	public void BCCreateAO()
	{
	}

	public void ClearForward(Transform barr)
	{
		transform.Find("objects").SendMessage("BCFroClear");
	}

	public void BCClearTbrks()
	{
	}
}
