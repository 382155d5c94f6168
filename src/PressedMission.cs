/*
 * On release, asks the assigned head object to run ShowMissionInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class PressedMission : MonoBehaviour {

	public RectTransform head;



	public void PressedUp() {
		head.SendMessage ("ShowMissionInfo");
	}
}
