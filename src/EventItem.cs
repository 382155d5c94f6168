/*
 * Drives a list entry: pressing copies its tag, time and gift texts and tags onto the shared wall,
 * and releasing plays the grandparent's "ewall" animation. Entries whose time text starts with "0"
 * show a per-frame countdown to local midnight.
 */
using UnityEngine;
using Parse;
using UnityEngine.UI;

public class EventItem : MonoBehaviour {
	public Transform wall;

	private int eventimest;
	private Text timetxt;

	void OnEnable() {

		timetxt = transform.Find ("time").GetComponent<Text> ();
		// Only a leading "0" turns on the countdown; otherwise eventimest stays 0 and Update does
		// nothing.
		if (timetxt.text.Substring (0, 1).Equals ("0")) {
			eventimest = 1;
			transform.Find("time").tag = "clock";
		}

	}

	public void PressedDown() {
		gameObject.GetComponent<Animator> ().enabled = true;
		FillTheWall ();
	}
	public void PressedUp() {
		gameObject.GetComponent<Animator> ().enabled = false;
		transform.parent.parent.GetComponent<Animator> ().Play ("ewall");
	}

	public void FillTheWall() {

		wall.Find ("tag").GetComponent<Text> ().text = transform.Find ("tag").GetComponent<Text> ().text;
		wall.Find ("time").GetComponent<Text> ().text = transform.Find ("time").GetComponent<Text> ().text;
		wall.Find ("gift").Find("gift").GetComponent<Text> ().text = transform.Find ("gift").Find("gift").GetComponent<Text> ().text;

		// Copying the tag carries the "clock" marker over to the wall's time text.
		wall.Find ("time").tag = transform.Find ("time").tag;
		wall.tag = tag;

	}

	void Update () {
		if (eventimest == 1) {

			int hour, minute, second;
			string time = string.Empty;

			// Time left until midnight: at 14:05:30 this gives 9, 54 and 29, shown as 09:54:29.
			hour = 23 - System.DateTime.Now.Hour;
			minute = 59 - System.DateTime.Now.Minute;
			second = 59 - System.DateTime.Now.Second;

			time = string.Empty + hour;
			if (hour < 10) {
				time = "0" + hour;
			}
			if (minute < 10) {
				time = time + ":0" + minute;
			} else {
				time = time + ":" + minute;
			}
			if (second < 10) {
				time = time + ":0" + second;
			} else {
				time = time + ":" + second;
			}

			timetxt.text = time;
		}
	}

}
