/*
 * Configures a side piece from a code: 1 shows "ex" under both "lide" and "ride", 2 hides "lide",
 * 3 shows the right "ex" and lowers its "bu" to y -12, 4 does that on both sides, and any other
 * code changes nothing.
 */
using UnityEngine;

public class HSetSide0 : MonoBehaviour {

	public void HSetCode(int cd){
		switch(cd){
		case 1:
			transform.Find("lide").Find("ex").gameObject.SetActive(true);
			transform.Find("ride").Find("ex").gameObject.SetActive(true);
			break;
		case 2:
			transform.Find("lide").gameObject.SetActive(false);
			break;
		case 3:
			transform.Find("ride").Find("ex").gameObject.SetActive(true);
			transform.Find("ride").Find("bu").localPosition= new Vector3(0f,-12f,0f);
			break;
		case 4:
			transform.Find("ride").Find("ex").gameObject.SetActive(true);
			transform.Find("ride").Find("bu").localPosition= new Vector3(0f,-12f,0f);
			transform.Find("lide").Find("ex").gameObject.SetActive(true);
			transform.Find("lide").Find("bu").localPosition= new Vector3(0f,-12f,0f);
			break;
		}
	}
}
