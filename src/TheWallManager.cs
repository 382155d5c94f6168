using UnityEngine;
using System;
using UnityEngine.UI; 

/// <summary>
/// Shows an event's progress bar and, when the time text is tagged "clock", a countdown to
/// midnight.
/// </summary>
public class TheWallManager : MonoBehaviour {

	private int eventimest;
	private Text timetxt;
	private int eventid;
	private int eventtype;
	private int eventlimit;

	private void OnEnable () {
		timetxt = transform.Find("time").GetComponent<Text>(); 
		if (timetxt.tag.Equals("clock")) {
			eventimest = 1;
		} else {
			eventimest = 0;
		}
		// This object's tag must hold an integer or int.Parse throws.
		eventid = int.Parse(tag);
		FillLimitBar();
	}
	private void FillLimitBar()
	{
		string xld = PlayerPrefs.GetString("event"+eventtype);
		int done = 0;
		// The count is read from index 11 onward. A stored string 7 to 11 characters long throws
		// on Substring.
		if (xld!=null && xld.Length>6) {
			done = int.Parse(xld.Substring(11,xld.Length-11));
		}
		int gone = eventlimit;
		BCFillImge(done,gone);
	}
	private void BCFillImge(int done, int gone)
	{
		float flo = (float)done;
		float clo = (float)gone;
		// When gone is 0, float division gives NaN or infinity rather than throwing.
		transform.Find("bar").Find("mask").GetComponent<Image>().fillAmount = flo/clo;
		transform.Find("bar").Find("lim").GetComponent<Text>().text = (done+" / "+gone);
	}
	private void Update () {
		if (eventimest == 1) {
			int cdoy, cmo, clo;
			string crtm = string.Empty;
			// The values run from 1 to 24, 60 and 60 rather than from 0, so 23:59:30 local time
			// shows "01:01:30".
			cdoy = 24 - System.DateTime.Now.Hour;
			cmo =  60- System.DateTime.Now.Minute;
			clo =  60- System.DateTime.Now.Second;
			crtm = string.Empty+cdoy;
			if (cdoy < 10) {
				crtm = "0"+cdoy;
			}
			if (cmo < 10) {
				crtm = crtm+":0"+cmo;
			} else {
				crtm = crtm+":"+cmo;
			}
			if (clo < 10) {
				crtm = crtm+":0"+clo;
			} else {
				crtm = crtm+":"+clo;
			}
			timetxt.text = crtm;

		}
	}
	public void SetEventValues()
	{
		string xld = PlayerPrefs.GetString("event"+eventtype);
		string edd = string.Empty;
		transform.parent.SendMessage("LetsToPlay");
	}
}
