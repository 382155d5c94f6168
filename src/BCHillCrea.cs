/*
 * Clones the hill child cnt times along local X and puts the end child after the last clone; a cnt
 * below 1 changes nothing.
 */
using UnityEngine;

public class BCHillCrea : MonoBehaviour {

	public void BCSetHill(int cnt) {
		for (int i=0; i<cnt; i++) {
			Transform chill = transform.Find("hill");
			Transform ctrans = (Transform)Instantiate(chill, new Vector3(0, 0, 0), Quaternion.identity);
			ctrans.parent = chill.parent;
			// For cnt 2 starting from x, the clones land at x+3.54 and x+7.08, and end is placed
			// at x+10.25.
			ctrans.localPosition = new Vector3(chill.localPosition.x+3.54f*(i+1), chill.localPosition.y, chill.localPosition.z);
			ctrans.localRotation = chill.localRotation;
			ctrans.localScale = new Vector3(1, 1, 1);
			ctrans.gameObject.isStatic = true;
			if (i == cnt-1) {
				Transform end = transform.Find("end");
				end.localPosition = new Vector3(ctrans.localPosition.x+3.17f, ctrans.localPosition.y, ctrans.localPosition.z);
			}
		}
	}
}
