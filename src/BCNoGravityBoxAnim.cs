/*
 * Floats a box past once the main camera nears: within 3072 units it is set to be destroyed six
 * seconds later, and from then on it drifts along local -x and spins a little more each frame.
 */
using System;
using UnityEngine;

public class BCNoGravityBoxAnim : MonoBehaviour
{
	private float rotx;
	private float rotspeed;
	private int xmood;

	private void Awake()
	{
		// Range on ints excludes the top, so the spin is 1.2 to 1.9 degrees per frame.
		rotspeed = (float)UnityEngine.Random.Range(12, 20) * 0.1f;
	}

	private void Update()
	{
		if (xmood == 0)
		{
			int dist = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
			if (Mathf.Abs(dist) < 3072)
			{
				xmood = 1;
				UnityEngine.Object.Destroy(gameObject, 6f);
			}
		}
		else
		{
			// Movement is per frame, not scaled by time, so its speed follows the frame rate.
			transform.localPosition -= new Vector3(0.2f, 0f, 0f);
			rotx += rotspeed;
			transform.localRotation = Quaternion.Euler(rotx, rotx, 0f);
		}
	}
}
