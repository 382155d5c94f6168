/*
 * Clones the "ro" child into a row spaced 28 units apart and tilts this transform by a z angle;
 * SetGoRoos also grows the RectTransform width from zero by 4 units per frame.
 */
using UnityEngine;

public class SetGoingRoos : MonoBehaviour {

	private int rcastate;
	private int rlimit;
	int curx;

	/// <summary>
	/// pss needs two entries: the clone count first and the z rotation in degrees second.
	/// </summary>
	public void SetRooCount(int[] pss)
	{
		Transform lr = transform.Find("ro");
		for(int ln=0; ln<pss[0]; ln++){
			Transform tg = Instantiate(lr, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = lr.parent;
			tg.localPosition = new Vector3 (ln*28,0,0);
			tg.localRotation = lr.localRotation;
			tg.localScale = new Vector3 (1, 1, 1);
		}
		transform.localEulerAngles = new Vector3(0,0,pss[1]);
	}
	public void SetGoRoos(int[] pss)
	{
		GetComponent<RectTransform>().sizeDelta = new Vector2(0,64);
		Transform lr = transform.Find("ro");
		for(int ln=0; ln<pss[0]; ln++){
			Transform tg = Instantiate(lr, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = lr.parent;
			tg.localPosition = new Vector3 (ln*28,0,0);
			tg.localRotation = lr.localRotation;
			tg.localScale = new Vector3 (1, 1, 1);
		}
		transform.localEulerAngles = new Vector3(0,0,pss[1]);
		rlimit = pss[0]*56;
		curx = 0;
		rcastate = 1;
	}
	void Update () {
		if (rcastate == 1) {
			curx+=4;
			GetComponent<RectTransform>().sizeDelta = new Vector2(curx,64);
			// Growth stops at the first width above the limit: 3 clones give a limit of 168,
			// passed at 172 after 43 frames.
			if (curx > rlimit) {
				rcastate = -1;
			}
		}
	}
}
