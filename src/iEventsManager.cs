/*
 * Picks a daily event on start. CheckEventTime rolls or keeps an event window in PlayerPrefs and
 * returns event type 1 or 2. BCSetActivities loads the matching XML resource, takes the entry
 * chosen by the lisanid preference, and exposes its tag, time, type, limits and gifts through
 * static fields. After one second iEAA starts the avents Animator. A Parse Config path can fetch a
 * file URL and download it, handing the text to the same loader.
 */
using System;
using System.Collections;
using UnityEngine;
using Parse;
using System.Xml;
using System.Collections.Generic;

public class iEventsManager : MonoBehaviour {

	public Transform avents;

	private static string fileUrl = string.Empty;
	/// <summary>
	/// Four integers parsed from the chosen entry's limits text; other components read them, such
	/// as index 3 used as an event goal.
	/// </summary>
	public static int[] elimits;
	public static int[] egifts;
	private int updated;
	private int ftype;

	public static string [] eventTags;
	public static string [] eventTimes;
	public static int [] eventTypes;
	private string [] eventLimits;
	private string [] eventGifts;

	private void Start () {
		GetEventInLocal();
	}
	private void GetEventInLocal()
	{
		BCSetActivities(string.Empty);
	}
	private void GetParseFile()
	{
		// If the fetch fails, the cached ParseConfig.CurrentConfig is used; the MisOfDay file's
		// URL goes into the static fileUrl.
		ParseConfig.GetAsync().ContinueWith (t => {
			ParseConfig config = null;
			
			if (t.IsFaulted) {
				// Something went wrong.
				config = ParseConfig.CurrentConfig;
			} else {
				config = t.Result;
			}
			
			ParseFile value;
			if (!config.TryGetValue<ParseFile> ("MisOfDay", out value)) {
			}
			
			fileUrl = string.Empty+value.Url;
		});
	}
	private IEnumerator WantFile()
	{
		yield return new WaitForSeconds(1.0f);
		GetParseFile ();
		while (updated!=1) {
			yield return new WaitForSeconds (3.0f);
			ftype = 0;
			GetParseFile ();
		}
	}
	
	private void Update()
	{
	}

	IEnumerator BCLoadFile()
	{
		WWW www= new WWW(fileUrl);
		yield return www;
		BCSetActivities(www.data);
	}
	private void BCSetActivities(string values)
	{
		int eventtype = CheckEventTime();
		TextAsset textAsset = (TextAsset)Resources.Load("ievents/event"+eventtype, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		
		// Only the first /event root is read; its children are entries, and each entry's first
		// five children give tag, time, limits, gifts and type in that order.
		XmlNodeList xnList = xmlDoc.SelectNodes("/event");
		int cinx=0;
		XmlNode x = xnList.Item(0);
		eventTags = new string [1];
		eventTimes = new string [1];
		eventLimits = new string [1];
		eventGifts = new string [1];
		eventTypes = new int [1];
		
		int aid = PlayerPrefs.GetInt("lisanid");
		// lisanid defaults to 0, the first entry; it must name an existing entry, because the
		// limits and gifts parse below reads that entry's text.
		XmlNode node = x.ChildNodes.Item(aid);
		

		if (node!=null) {
			eventTags[cinx] = node.ChildNodes.Item(0).InnerText;
			eventTimes[cinx] = node.ChildNodes.Item(1).InnerText;
			eventLimits[cinx] = node.ChildNodes.Item(2).InnerText;
			eventGifts[cinx] = node.ChildNodes.Item(3).InnerText;
			eventTypes[cinx] = int.Parse(node.ChildNodes.Item(4).InnerText);
		}
		elimits = IntArrayParse(eventLimits[0],4);
		egifts = IntArrayParse(eventGifts[0],4);
		StartCoroutine(iEAA());
	}
	/// <summary>
	/// Each value must end with ';': "5;10;15;20;" gives [5,10,15,20], while "1;2" gives [1,0,0,0]
	/// because the trailing 2 is never stored and unfilled slots stay 0.
	/// </summary>
	private int [] IntArrayParse(string data, int length)
	{
		int [] lms = new int [length];
		int xi=0;
		string lm=string.Empty;
		for(int ln=0; ln<data.Length; ln++){ 
			if (!data.Substring(ln, 1).Equals(";")) { lm+= data.Substring(ln,1);} else { 
				lms[xi] = int.Parse(lm);
				lm = string.Empty;
				xi++;
			}
		}

		return lms;
	}
	private int CheckEventTime()
	{
		int cdoy;
		int doyf, doy, edoy, etype;
		DateTime now = System.DateTime.UtcNow;


		DateTime currentDate = now.Date;
        // The UTC date, not local time, decides when the day changes.
        cdoy = (currentDate - DateTime.MinValue).Days;
		
		doy = PlayerPrefs.GetInt("doyForEvent");
		// A fresh install reads 0 for both keys, so the first call always rolls a window and picks
		// type 1.
		etype = PlayerPrefs.GetInt("ietype");
		

		// Days are counted from the year 1, so a window runs on across the year end. A new event
		// window begins once the stored day is behind today. It lasts 1 to 4 days ahead (Range's
		// int max is exclusive), and the event type alternates between 1 and 2.
		// Example: day 100 gives an end day of 101 to 104.
		if (doy < cdoy) {
			doyf = cdoy + UnityEngine.Random.Range(1, 5);
			PlayerPrefs.SetInt("doyForEvent",doyf);
			doy = doyf;
			switch(etype)
			{
			case 1:
				etype = 2;
				PlayerPrefs.SetInt("ietype",2);
				break;
			default:
				etype = 1;
				PlayerPrefs.SetInt("ietype",1);
				break;
			}
		} else {
		}
		edoy = doy-cdoy;
		// Both branches leave doy at or after cdoy, so edoy is never negative and AventsActive
		// runs on every call.
		if (edoy >= 0) {
			AventsActive();
		}
		return etype;
	}
	private int CheckMonth(string eday)
	{
		// Characters 0-1 hold the day and 3-4 the month; a date in the next month adds the current
		// month's length, e.g. day 05 of month 03 on 28 February gives 5+28-28 = 5 days.
		int emn = int.Parse(eday.Substring(3,2));
		int cmn = System.DateTime.UtcNow.Date.Month;
		
		int sdy = int.Parse(eday.Substring(0,2));
		if ((emn-cmn) == 1) {
			switch(cmn){
			case 2:
				sdy+=28;
				break;
			case 4:
			case 6:
			case 9:
			case 11:
				sdy+=30;
				break;
			case 1:
			case 3:
			case 5:
			case 7:
			case 8:
			case 10:
			case 12:
				sdy+=31;
				break;
			}
		}
		return (sdy-System.DateTime.UtcNow.Date.Day);
	}
	public void AventsActive()
	{
		avents.tag = "1";
	}
	private IEnumerator iEAA()
	{
		yield return new WaitForSeconds(1.0f);
		avents.GetComponent<Animator>().enabled=true;

	}
}
