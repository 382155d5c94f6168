/*
 * Shows one event's progress bar and, when its time label is tagged clock, a countdown to local
 * midnight. OnEnable reads the event id from this object's tag and the goal from
 * iEventsManager.elimits[3], so those static limits must be loaded before the object is enabled.
 */
using UnityEngine;
using System;
using UnityEngine.UI; 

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
		// The tag must hold only an integer, or int.Parse throws.
		eventid = int.Parse(tag);
		eventlimit = iEventsManager.elimits[3];
		FillLimitBar();
	}
	private void FillLimitBar()
	{
		// A missing key reads as an empty string, which leaves done at 0.
		string xld = PlayerPrefs.GetString("event"+eventid);
		int done = 0;
		// The count starts at index 19 and excludes the trailing ';', as in EventBoard.GetDone.
		if (xld!=null && xld.Length>19) {
			done = int.Parse(xld.Substring(19,xld.Length-20));
		}
		int gone = eventlimit;
		BCFillImge(done,gone);
	}
	private void BCFillImge(int done, int gone)
	{
		float flo = (float)done;
		float clo = (float)gone;
		// fillAmount is done divided by the goal as floats, e.g. 3 of 12 fills a quarter of the
		// mask.
		transform.Find("bar").Find("mask").GetComponent<Image>().fillAmount = flo/clo;
		transform.Find("bar").Find("lim").GetComponent<Text>().text = (done+" / "+gone);
	}
	private void Update () {
		if (eventimest == 1) {
			int chr, cmo, clo;
			string crtm = string.Empty;
			// Time left until local midnight, e.g. 23:59:30 shows "00:00:29".
			chr = 23 - System.DateTime.Now.Hour;
			cmo =  59- System.DateTime.Now.Minute;
			clo =  59- System.DateTime.Now.Second;
			crtm = string.Empty+chr;
			if (chr < 10) {
				crtm = "0"+chr;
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
		string xld = PlayerPrefs.GetString("event"+eventid);
		string edd = string.Empty;
		transform.parent.SendMessage("LetsToPlay");
	}
}
