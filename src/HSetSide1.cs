/*
 * Configures a side piece from a code: only code 1 acts, lowering both "bu" children to y -10.
 */
using UnityEngine;

public class HSetSide1 : MonoBehaviour {

	public void HSetCode(int cd){
		switch(cd){
		case 1:
			transform.Find("left").Find("bu").localPosition= new Vector3(0f,-10f,0f);
			transform.Find("right").Find("bu").localPosition= new Vector3(0f,-10f,0f);
			break;
		}
	}
}
