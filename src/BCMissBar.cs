/*
 * Puts the scrollbar back at its midpoint, 0.5, each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCMissBar : MonoBehaviour
{
	private void OnEnable()
	{
		gameObject.GetComponent<Scrollbar>().value = 0.5f;
	}
}
