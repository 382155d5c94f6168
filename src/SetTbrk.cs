/*
 * Turns the smk child off and the floo child on, and forwards BCFroClear to objs.
 */
using UnityEngine;

public class SetTbrk : MonoBehaviour {

	public Transform objs;

	public void SetFloo()
	{
		transform.Find("smk").gameObject.SetActive(false);
		transform.Find("floo").gameObject.SetActive(true);
	}
	public void SendClearCode()
	{
		objs.SendMessage("BCFroClear");
	}
}
