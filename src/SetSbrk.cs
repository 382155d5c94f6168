/*
 * Forwards the BCFroClear message to the objs transform when SendClearCode runs.
 */
using UnityEngine;

public class SetSbrk : MonoBehaviour {

	public Transform objs;

	public void SendClearCode()
	{
		objs.SendMessage("BCFroClear");
	}
}
