/*
 * Builds an event screen with the active event's image, time left, progress bar and four reward
 * tiers, and lets the player claim tier rewards by tapping. Progress lives in a PlayerPrefs string
 * keyed by the event type: the event time, one claimed flag per tier, then the done count.
 * Claiming rewrites that string and credits either gems or the other currency. On enable, labels
 * are chosen first, then the record is loaded before the bar and tiers are drawn, since those read
 * donecnt and gates. Thresholds, gifts and event data come from iEventsManager's static arrays at
 * index 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EventBoard : MonoBehaviour {
	public AudioSource wineff;
	public Sprite titan, take, taken;
	public Transform home, eonr;
	Text timetxt;
	/// <summary>
	/// Five labels set by SetLisan: reward heading, day unit, start, take and home.
	/// </summary>
	string[] texts;
	public AudioSource sfx;
	/// <summary>
	/// Screen position where the current touch began, used to tell a tap from a drag.
	/// </summary>
	Vector2 dis;
	/// <summary>
	/// Event progress, capped at the last tier's threshold.
	/// </summary>
	int donecnt;
	/// <summary>
	/// One flag per tier; a value above zero means that tier's reward was already claimed.
	/// </summary>
	int[] gates;
	/// <summary>
	/// Picks GiftGone's animation: 1 after the isocnt currency is credited, 2 after gems, 0 before
	/// any claim.
	/// </summary>
	int goneid;

	void OnEnable () {
		GetComponent<Animator>().Play("1event");
		SetLisan();
		FillTheWall();
		if(GoogleAnalytics.instance != null) GoogleAnalytics.instance.LogScreen("EventsClick");
	}
	void Update () {
		foreach (Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began)
				dis = touch.position;
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				int xk = (int) Vector2.Distance(dis, touch.position);
				// A touch that ends more than one sixty-fourth of the screen width from where it
				// began counts as a drag; on a 1080-pixel-wide screen that is 16 pixels. Returning
				// here also skips any remaining touches this frame.
				if(xk > Screen.width/64) return;
				// The touch's screen position is the ray origin. Take buttons have their collider
				// enabled in SetGiftItems for tiers reached but unclaimed, and disabled in
				// PressedTake.
				RaycastHit2D xtik = Physics2D.Raycast(touch.position, Vector2.up);
				if(xtik.collider != null){
					xtik.transform.GetComponent<Animator>().Play("take");
					sfx.PlayOneShot(sfx.clip);
				}
			}
		}
	}
	void FillTheWall(){
		// Order matters: GetDone must fill donecnt and gates before SetGiftBar and SetGiftItems
		// read them.
		SetTags();
		SetEventTime();
		GetDone();
		SetGiftBar();
		SetGiftItems();
	}
	void SetTags(){
		transform.Find("eventimge").GetComponent<Image>().sprite = Resources.Load<Sprite>("events/"+"event"+iEventsManager.eventTypes[0]);
		transform.Find("eventimge").Find("tagarea").Find("tag").GetComponent<Text>().text = string.Empty + iEventsManager.eventTags[0];
		transform.Find("giftgroup").Find("tag").GetComponent<Text>().text = texts[0];
		transform.Find("dwnbar").Find("start").Find("tag").GetComponent<Text>().text = texts[2];
		transform.Find("bupper").Find("objects").Find("home").Find("text").GetComponent<Text>().text = texts[4];
	}
	void SetEventTime(){
		int x = CheckEventTime();
		timetxt = transform.Find("eventimge").Find("time").GetComponent<Text>();
		// CheckEventTime never returns a negative value, so any zero, including an out-of-range
		// day count, starts the ticking countdown instead of showing a day count.
		if(x > 0)
			timetxt.text = x + " " + texts[1];
		else if(x == 0)
			StartCoroutine(WriteEventTime());
	}
	IEnumerator WriteEventTime(){
		string timex = string.Empty;
		// Time left until local midnight, so at 10:15:20 this shows 13:44:39.
		int hour = 23 - System.DateTime.Now.Hour;
		int minute = 59 - System.DateTime.Now.Minute;
		int second = 59 - System.DateTime.Now.Second;
		timex = string.Empty + hour;
		if(hour < 10) timex = "0" + hour;
		if(minute < 10) timex = timex + ":0" + minute;
		else timex = timex + ":" + minute;
		if(second < 10) timex = timex + ":0" + second;
		else timex = timex + ":" + second;
		timetxt.text = timex;
		// The loop never ends by itself; it runs for as long as the object stays active.
		while(true){
			yield return new WaitForSeconds(1f);
			hour = 23 - System.DateTime.Now.Hour;
			minute = 59 - System.DateTime.Now.Minute;
			second = 59 - System.DateTime.Now.Second;
			timex = string.Empty + hour;
			if(hour < 10) timex = "0" + hour;
			if(minute < 10) timex = timex + ":0" + minute;
			else timex = timex + ":" + minute;
			if(second < 10) timex = timex + ":0" + second;
			else timex = timex + ":" + second;
			timetxt.text = timex;
		}
	}
	void SetGiftItems(){
		Transform e = transform.Find("scroller").Find("limits").transform;
		for(int i=0; i<4; i++){
			RectTransform limg = (RectTransform)(e.Find(string.Empty + i));
			// Each of the four rows is a child named by its index, "0" to "3".
			limg.Find("check").Find("lim").GetComponent<Text>().text = string.Empty + iEventsManager.elimits[i];
			limg.Find("gift").Find("lim").GetComponent<Text>().text = BCTextOfNumber(iEventsManager.egifts[i]);
			// Gifts under 100 are shown with the titan sprite and are credited as gems in
			// SaveGift.
			if(iEventsManager.egifts[i] < 100){
				limg.Find("gift").GetComponent<Image>().sprite = titan;
				limg.Find("gift").Find("copy").GetComponent<Image>().sprite = titan;
			}
			// A claimed tier is shown dimmed, and its animator is removed so the take animation
			// cannot run on it.
			if(gates[i] > 0){
				limg.Find("check").Find("tick").gameObject.SetActive(true);
				limg.Find("take").GetComponent<Image>().sprite = taken;
				limg.Find("take").Find("tag").GetComponent<Text>().text = texts[3];
				limg.Find("take").Find("tag").GetComponent<Text>().color = new Color32(255,255,255,128);
				limg.Find("take").Find("tag").GetComponent<Outline>().effectColor = new Color32(0,0,0,32);
				Destroy(limg.Find("take").GetComponent<Animator>());
				limg.Find("take").gameObject.SetActive(true);
			}else if(donecnt >= iEventsManager.elimits[i]){
				limg.Find("take").GetComponent<Image>().sprite = take;
				limg.Find("take").GetComponent<BoxCollider2D>().enabled = true;
				limg.Find("take").Find("tag").GetComponent<Text>().text = texts[3];
				limg.Find("take").GetComponent<Animator>().enabled = true;
				limg.Find("take").gameObject.SetActive(true);
			}
		}
	}
	void SetGiftBar(){
		Transform b = transform.Find("bar").transform;
		// The last threshold spans the whole 504-unit bar, which runs from -252 to 252.
		int xd = iEventsManager.elimits[3];
		int x = 0;
		for(int i=0; i<3; i++){
			float rd = iRate(iEventsManager.elimits[i], xd);
			RectTransform rbn = (RectTransform)(b.Find(string.Empty + i));
			// For example, with a threshold of 50 and a last threshold of 200 the ratio is 0.25,
			// so the marker sits at -252 + 126 = -126.
			x = -252 + ((int)(504f * rd));
			rbn.anchoredPosition = new Vector2(x, 0);
			rbn.Find("lim").GetComponent<Text>().text = string.Empty + iEventsManager.elimits[i];
		}
		b.Find("lim").GetComponent<Text>().text = string.Empty + iEventsManager.elimits[3];
		b.Find("done").GetComponent<Text>().text = string.Empty + donecnt;
		float ini = iRate(donecnt, xd);
		// Progress past the last threshold is held at a full bar.
		if(ini > 1) ini = 1;
		int cnso = (int)(ini*504) - 252;
		b.Find("done").GetComponent<RectTransform>().anchoredPosition = new Vector2(cnso, 20);
		b.Find("mask").GetComponent<Image>().fillAmount = ini;
	}
	void GetDone(){
		gates = new int[4];
		string x = PlayerPrefs.GetString("event" + iEventsManager.eventTypes[0]);
		// The record is reset to "time;0;0;0;0;0;" when it is empty, shorter than 16 characters,
		// or its first 10 characters differ from the current event time, so progress from another
		// event run is discarded.
		if(x == null || x.Equals(string.Empty) || x.Length < 16 || !x.Substring(0,10).Equals(iEventsManager.eventTimes[0])){
			x = iEventsManager.eventTimes[0] + ";";
			for(int i=0; i<gates.Length; i++){
				x += 0 + ";";
			}
			x += 0 + ";";
			PlayerPrefs.SetString("event" + iEventsManager.eventTypes[0],x);
		}
		int q = 0;
		// The layout has the time at 0–9, the four flags at 11–18 and the count from 19 up to the
		// final ';'. For "…;1;0;0;0;7;", 21 characters long, Substring(19, 1) reads 7. This offset
		// only holds while every flag is a single digit.
		if(x != null && x.Length > 19){
			q = int.Parse(x.Substring(19,x.Length-20));
		}
		donecnt = q;
		// Capping here also caps the count that SaveGift writes back.
		if(donecnt > iEventsManager.elimits[3]) donecnt = iEventsManager.elimits[3];
		if(x != null && x.Length > 16){
			gates = IntArrayParse(x.Substring(11,8), 4);
		}
	}
	/// <summary>
	/// Plain float division; a zero j gives infinity or NaN rather than throwing.
	/// </summary>
	float iRate(int i, int j){
		return (float)i / (float)j;
	}
	public void PressedPlayUp(){
		// The "wall" child receives SetEventValues when the play button is pressed.
		transform.Find("wall").SendMessage("SetEventValues");
	}
	public void LetsToPlay(){
		// The event type goes to the home object's LetsToEvent to start the event game.
		home.SendMessage("LetsToEvent", iEventsManager.eventTypes[0]);
		if(GoogleAnalytics.instance != null) GoogleAnalytics.instance.LogScreen("EventPlay");
	}
	/// <summary>
	/// Formats a number with comma thousands separators and zero-pads the inner groups, so 1005
	/// gives "1,005" and 1234567 gives "1,234,567". Values of a million and above get at most two
	/// separators.
	/// </summary>
	string BCTextOfNumber(int cnt){
		string ird = string.Empty;
		if(cnt < 1000)
			ird = string.Empty + cnt;
		else if(cnt < 1000000){
			int cil = cnt%1000;
			ird = string.Empty + cil; if(cil < 10) ird = "00" + cil; else if(cil < 100) ird = "0" + cil;
			cil = cnt/1000;
			ird = cil + "," + ird;
		} else if(cnt >= 1000000){
			int cil = cnt%1000;
			ird = string.Empty + cil; if(cil < 10) ird = "00" + cil; else if (cil < 100) ird = "0" + cil;
			cil = cnt/1000;
			int ckl = cil % 1000;
			if(ckl < 10) ird = "00" + ckl+ "," + ird; else if(ckl < 100) ird = "0" + ckl +","+ird; else ird = ckl + "," + ird;
			cil = cil / 1000;
			ird = cil + "," + ird;
		}
		return ird;
	}
	/// <summary>
	/// iid is the tier index as text, naming both the row and the gift entry. The collider is
	/// disabled so the same tier cannot be taken twice.
	/// </summary>
	public void PressedTake(string iid){
		RectTransform limg = (RectTransform)((transform.Find("scroller").Find("limits").transform).Find(string.Empty + iid));
		limg.Find("check").Find("tick").gameObject.SetActive(true);
		limg.Find("take").GetComponent<Image>().sprite = taken;
		limg.Find("take").Find("tag").GetComponent<Text>().color = new Color32(255,255,255,128);
		limg.Find("take").Find("tag").GetComponent<Outline>().effectColor = new Color32(0,0,0,32);
		limg.Find("take").GetComponent<BoxCollider2D>().enabled = false;
		SaveGift(iid);
	}
	/// <summary>
	/// Credits the gift and records which animation GiftGone should play, then rewrites the whole
	/// record with this tier flagged and the capped done count.
	/// </summary>
	void SaveGift(string iid){
		int idn = int.Parse(iid);
		if(iEventsManager.egifts[idn] < 100){
			int ics = PlayerPrefs.GetInt("gemcnt");
			ics += iEventsManager.egifts[idn];
			PlayerPrefs.SetInt("gemcnt", ics);
			goneid = 2;
		} else {
			int ics = PlayerPrefs.GetInt("isocnt");
			ics += iEventsManager.egifts[idn];
			PlayerPrefs.SetInt("isocnt", ics);
			goneid = 1;
		}
		gates[idn] = 1;
		string x = iEventsManager.eventTimes[0] + ";";
		for(int i=0; i<gates.Length; i++){
			x += gates[i] + ";";
		}
		x += donecnt + ";";
		PlayerPrefs.SetString("event" + iEventsManager.eventTypes[0],x);
	}
	/// <summary>
	/// Splits data on ';' and parses each piece that ends with a ';' into the next slot. Trailing
	/// text with no ';' is ignored, and slots with no piece stay 0.
	/// </summary>
	int[] IntArrayParse(string data, int length){
		int[] bufs = new int[length];
		int iPnt = 0;
		string tmp = string.Empty;
		for(int i=0; i<data.Length; i++){
			if(!data.Substring(i,1).Equals(";")){
				tmp += data.Substring(i,1);
			} else {
				bufs[iPnt] = int.Parse(tmp);
				tmp = string.Empty;
				iPnt++;
			}
		}
		return bufs;
	}
	public void GiftGone(){
		if(goneid == 1){
			eonr.GetComponent<Animator>().Play("euneo"); wineff.Play();
		} else if(goneid == 2){
			eonr.GetComponent<Animator>().Play("eutitan"); wineff.Play();
		}
	}
	/// <summary>
	/// Days left is the stored end day minus today's UTC day, both counted from the year 1; values
	/// outside 0 to 5 are treated as 0.
	/// </summary>
	int CheckEventTime(){
		int ef = PlayerPrefs.GetInt("doyForEvent");
		// Counting days from DateTime.MinValue turns a UTC date into one day number, so a stored
		// value of today's number plus 3 gives 3.
		int nf = (System.DateTime.UtcNow.Date - System.DateTime.MinValue).Days;
		int ff = ef - nf;
		if(ff < 0 || ff > 5) ff = 0;
		return ff;
	}
	/// <summary>
	/// Reads the day from characters 0–1 of eday and the month from 3–4, and returns the days from
	/// today's UTC date to that day. When that month is one after the current month, the current
	/// month's length is added (February always counts 28). For example, on 30 April with day 02
	/// and month 05 it gives 2 + 30 - 30 = 2.
	/// </summary>
	int CheckMonth(string eday){
		int em = int.Parse(eday.Substring(3,2));
		int dm = System.DateTime.UtcNow.Date.Month;
		int dd = int.Parse(eday.Substring(0,2));
		if(em - dm == 1){
			switch(dm){
			case 2:
				dd += 28;	break;
			case 4: 
			case 6: 
			case 9: 
			case 11:
				dd += 30;	break;
			case 1:          
			case 3: 
			case 5: 
			case 7: 
			case 8:
			case 10: 
			case 12:
				dd += 31; break;
			}
		}
		return dd - System.DateTime.UtcNow.Date.Day;
	}
	/// <summary>
	/// Maps the lisanid preference to the five labels. Any id not listed, including 0 when the
	/// preference is unset, gets English.
	/// </summary>
	void SetLisan(){
		int lisan = PlayerPrefs.GetInt("lisanid");
		texts = new string[5];
		switch(lisan){
		case 5:
			texts[0] = "PRÉMIO"; texts[1] = "DIAS";     texts[2] = "Iniciar";		texts[3] = "Pegue";		texts[4] = "Costas";
			break;
		case 4: 
			texts[0] = "PREMIO"; texts[1] = "DÍAS";     texts[2] = "Comienzo";	texts[3] = "Recoge";	texts[4] = "Espalda";
			break;
		case 8:
			texts[0] = "ÖDÜLLER"; texts[1] = "GÜN";     texts[2] = "BAŞLA";	    texts[3] = "Al";	    texts[4] = "Geri";
			break;
		case 3: 
			texts[0] = "PREMIO"; texts[1] = "GIORNO";    texts[2] = "Comincia";	 texts[3] = "PRENDI";	texts[4] = "Indietro";
			break;
		case 9:
			texts[0] = "SAMMAANAM"; texts[1] = "DIVASAM";     texts[2] = "Thudanguka";	texts[3] = "EDUKKUKA";	texts[4] = "Pinnottu";
			break;
		case 6:
			texts[0] = "रिवार्ड"; texts[1] = "दिन"; texts[2] = "प्रारंभ";	texts[3] = "लें";	texts[4] = "पीछे";
			break;
		case 7:
			texts[0] = "PENGHRGAAN"; texts[1] = "HARI"; texts[2] = "Bermain";	texts[3] = "AMNIL";	texts[4] = "Kembali";
			break;
		case 2:
			texts[0] = "RÉCOMPENSE"; texts[1] = "JOURNÉE"; texts[2] = "Commence";	texts[3] = "PRENDS";	texts[4] = "Arrière";
			break;
		case 10:
			texts[0] = "جائزة او مكافاة"; texts[1] = "يوم"; texts[2] = "لعب";	texts[3] = "أخذ";	texts[4] = "الى الخلف";
			break;
		case 1:
			texts[0] = "BELOHNUNG"; texts[1] = "TAG"; texts[2] = "Spielen";	texts[3] = "Alles";	texts[4] = "Zurück";
			break;
		default:
			texts[0] = "REWARDS"; texts[1] = "DAYS";     texts[2] = "START";		texts[3] = "Take";		texts[4] = "Home";
			break;
		}
	}
}
