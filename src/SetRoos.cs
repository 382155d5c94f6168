/*
 * Builds the same 28-unit row of "ro" clones; SetRooCount sets the final width at once, while
 * SetGoRoos starts at zero and widens 6 units per frame.
 */
using UnityEngine;

public class SetRoos : MonoBehaviour {

	private int rcastate;
	private int rlimit;
	int curx;

	public void SetRooCount(int[] pss)
	{
		// The width is one slot wider than the clone count, e.g. 2 clones give (2+1)*56 = 168.
		GetComponent<RectTransform>().sizeDelta = new Vector2((pss[0]+1)*56,64);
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
			curx+=6;
			GetComponent<RectTransform>().sizeDelta = new Vector2(curx,64);
			// With 2 clones the limit is 112; the width passes it at 114 after 19 frames, and
			// Update then does nothing more.
			if (curx > rlimit) {
				rcastate = -1;
			}
		}
	}
}
