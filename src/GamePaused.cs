/*
 * Shows the pause panel with localised labels and either the plain or the mission layout,
 * depending on whether a "curmission" string is saved, then asks the manager object for this run's
 * values. FillPauseScene takes an int array of run values: indexes 0, 1 and 3 feed the daily-goal
 * totals, and index 4 feeds mission progress. SetCurrents reads three goals from the
 * semicolon-separated "willsave" string, adds the run to the saved "dgveri" totals and draws one
 * bar per goal, or greys a goal marked 3 in "dgtaken". TurnHome writes those totals back, so
 * SetCurrents must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePaused : MonoBehaviour {

	/// <summary>
	/// Receives the TakePauseData, BCNoPaused and BCHome messages.
	/// </summary>
	public Transform manager;
	/// <summary>
	/// Three goal bars, indexed 0 to 2. Each needs a "green" child holding a "text" child, and a
	/// parent with a "tag" child.
	/// </summary>
	public RectTransform[] goals;
	public RectTransform realmis;

	/// <summary>
	/// The combined total matched to each goal's type, filled by BCSetGoalArrayId; SetCurrents may
	/// lower an entry to its goal's limit.
	/// </summary>
	private int[] data;
	/// <summary>
	/// Label for a completed goal, set by SetLisan.
	/// </summary>
	private string dailtext = string.Empty;
	/// <summary>
	/// Totals in the form "iso;distance;hits;", built by SetDailyGoals and saved by TurnHome.
	/// </summary>
	private string dgtotals;
	/// <summary>
	/// 0 for the plain layout and 1 for the mission layout; only WhichMode sets it to 1.
	/// </summary>
	private int mode;

	/// <summary>
	/// The last array given to SetCurrents; SaveEventValues reads event progress from it.
	/// </summary>
	private int[] curvers;

	//全てのタスク
	private int[] dglimits;
	private string[] dgtags;
	/// <summary>
	/// Goal type 1, 2 or 3, choosing which combined total a goal tracks.
	/// </summary>
	private int[] dgtypes;

	/// <summary>
	/// Resetting here means a panel shown again without a saved mission falls back to the plain
	/// layout.
	/// </summary>
	void OnEnable () {

		mode = 0;
		WhichMode();
	}


	void WhichMode () {
		SetLisan();
		string curmis = PlayerPrefs.GetString("curmission");
		if (curmis.Equals(string.Empty)) {
			gameObject.GetComponent<Animator>().Play("default");
		}
		else {
			mode = 1;
			gameObject.GetComponent<Animator>().Play("mispause");
		}

		// SendMessage runs the receiver synchronously, so mode is already set before TakePauseData
		// runs.
		TakeData();
	}
	//Mission
	public void FillMissionData (int[] vlss) {
		string curmis = PlayerPrefs.GetString("curmission");
		// The mission string holds three fields: label, target count and mission id. For example
		// "Label;50;2;" gives the target 50 and the sprite "misimage/2".
		string[] curp = BCDataParse(curmis, 3);

		//current
		int cur = vlss[4];
		//level
		int lev = int.Parse(curp[1]);

		realmis.parent.Find ("tag").GetComponent<Text>().text = curp[0];
		realmis.Find("green").Find("text").GetComponent<Text>().text = (BCTextOfNumber(cur) + "/" + BCTextOfNumber(lev));
		float fcur = cur;
		float flev = lev;
		// With 30 done of 50 the bar fills 30/50 = 0.6; both values are cast to float so the
		// division doesn't truncate to 0.
		realmis.Find("green").GetComponent<Image>().fillAmount = (fcur / flev);

		int missionId = int.Parse(curp[2]);
		realmis.parent.Find("splash").Find("ring").Find("img").GetComponent<Image>().sprite
		= (Sprite)Resources.Load("misimage/" + missionId, typeof(Sprite));

		// Mission mode still draws the daily goals below the mission bar.
		SetCurrents(vlss);
	}

	public void FillPauseScene (int[] values) {

		if (mode == 1) {
			FillMissionData(values);
		}
		else {
			//기존의 데일리 고르
			SetCurrents(values);
		}

	}

	public void SetCurrents (int[] values) {

		curvers = values;
		// DailyGoalsArray must run before SetDailyGoals, because BCSetGoalArrayId reads dgtypes.
		DailyGoalsArray();
		SetDailyGoals(values);

		//평가함
		int[] taken = TakenControll();

		//재래의 데일리 골 세
		for (int i = 0; i < 3; i++) {
			if (taken[i] == 3) {
				goals[i].parent.Find("tag").GetComponent<Text>().text = dgtags[i];
				SetTakenBar(i);
			} else {
				goals[i].parent.Find("tag").GetComponent<Text>().text = dgtags[i];
				// This writes the clamped value into data. For example, a total of 1200 against a
				// limit of 1000 shows "1,000/1,000" and a full bar.
				if (data[i] > dglimits[i]) {
					data[i] = dglimits[i];
				}
				goals[i].Find("green").Find("text").GetComponent<Text>().text = (BCTextOfNumber(data[i]) + "/" + BCTextOfNumber(dglimits[i]));
				float fd = data[i];
				float fl = dglimits[i];
				goals[i].Find("green").GetComponent<Image>().fillAmount = (fd / fl);
			}
		}
	}

	private void DailyGoalsArray () {
		// The local data hides the field of the same name; only the three goal arrays are filled
		// here.
		string data = PlayerPrefs.GetString("willsave");
		string[] sp = BCDataParse(data, 15);

		dglimits = new int[3];
		dgtags = new string[3];
		dgtypes = new int[3];

		int t = 0;
		// Each goal takes five fields, 5t to 5t+4: field 0 is the tag, 1 the limit and 4 the type,
		// while fields 2 and 3 are skipped. t advances only after a type field.
		for (int o = 0; o < sp.Length; o++ ) {
			if (o % 5 == 0) {
				dgtags[t] = sp[o];

			} else if (o % 5 == 1) {
				dglimits[t] = int.Parse(sp[o]);

			} else if (o % 5 == 4) {
				dgtypes[t] = int.Parse(sp[o]);
				t++;
			}

		}

	}

	/// <summary>
	/// Splits on ';' and keeps only segments ended by a separator, so text after the last ';' is
	/// dropped. Slots left unfilled stay null; for example "a;b;" with length 3 gives
	/// ["a","b",null].
	/// </summary>
	private string[] BCDataParse (string data, int length) {
		string[] dump = new string[length];
		int count = 0;
		string extract = string.Empty;
		for (int o = 0; o < data.Length; o++) {
			string lot = data.Substring (o, 1);
			if (! lot.Equals (";")) {
				extract = extract + lot;
			} else {
				dump [count] = extract;
				extract = string.Empty;
				count += 1;
			}
		}
		return dump;
	}

	void TakeData () {

		manager.SendMessage("TakePauseData");
	}

	public void GameNoPaused () {
		// Only forwards the resume request; this panel's own Animator is not touched here.
		manager.SendMessage("BCNoPaused");
	}
	//홈으로
	public void TurnHome () {

		// A positive event id means an event is running, and this run's progress is added to it
		// before leaving.
		if (BCHomeArea.letstoevent > 0) {
			SaveEventValues();
		}
		//セーブ
		PlayerPrefs.SetString("dgveri", dgtotals);
		manager.SendMessage("BCHome");
	}
	//イベントリ
	private void SaveEventValues () {
		// The saved event string is read as a 19-character prefix, then a number, then a final
		// ';'. Strings of 19 characters or fewer start the count at 0.
		string eventvalue = PlayerPrefs.GetString("event" + (BCHomeArea.letstoevent) );
		int arecon = 0;
		if (eventvalue != null && eventvalue.Length > 19) {
			// Takes everything between the prefix and the final character. For example, a prefix
			// followed by "120;" gives 120; with event 2 and curvers[0] = 30 the string is
			// rewritten as the prefix plus "150;".
			arecon = int.Parse(eventvalue.Substring(19, eventvalue.Length - 20));
		}

		// Event 1 adds index 3, event 2 adds index 0 and event 3 adds index 1. Any other id adds
		// nothing but still rewrites the string.
		switch (BCHomeArea.letstoevent) {
		case 1:
			arecon += curvers[3];
			//MYSTERY
			break;
		case 2:
			arecon += curvers[0];
			//ISOS
			break;
		case 3:
			arecon += curvers[1];
			//DISTANCE
			break;
		}
		eventvalue = eventvalue.Substring(0, 19) + (arecon) + ";";
		PlayerPrefs.SetString("event" + BCHomeArea.letstoevent, eventvalue);
	}

	/// <summary>
	/// Adds this run's values (indexes 0, 1 and 3) to the saved totals; dgtotals is what TurnHome
	/// saves.
	/// </summary>
	private void SetDailyGoals (int[] vls) {
		dgtotals = string.Empty;
		int[] addtotal = new int[3];

		string dgst = PlayerPrefs.GetString("dgveri");
		if (dgst == null || dgst.Equals(string.Empty)) {
			// With nothing saved, all three totals start at zero.
			dgst = "0;0;0;";
		}

		int[] recieved = IntArrayParse (dgst, 3);

		// For example, saved "10;200;5;" and a run of {3, 40, x, 2} give "13;240;7;"; index 2 of
		// the run is never used.
		int isotot = recieved[0] + vls[0];
		addtotal[0] = isotot;
		int distot = recieved[1] + vls[1];
		addtotal[1] = distot;
		int hittot = recieved[2] + vls[3];
		addtotal[2] = hittot;

		dgtotals = isotot + ";" + distot + ";" + hittot + ";";

		BCSetGoalArrayId(addtotal);
	}

	// number text
	private string BCTextOfNumber (int cnt) {

		string rets = string.Empty;
		if (cnt < 1000){
			rets = string.Empty + cnt;
		} else if (cnt < 1000000) {
			// The last three digits are padded to width three. For example, 1005 gives "005" and
			// then "1,005".
			int p = cnt % 1000;
			rets = string.Empty + p;
			if (p < 10) {
				rets = "00" + p ;
			} else if (p < 100){
				rets = "0" + p ;
			}
			//２回目
			p = cnt / 1000;
			rets = p + "," + rets;
		} else if (cnt >= 1000000) {
			int p = cnt % 1000;
			rets = string.Empty + p;
			if (p < 10) {
				rets = "00" + p ;
			} else if (p < 100){
				rets = "0" + p ;
			}
			//２回目
			p = cnt / 1000;
			// For 1234567: the last group is "567", p becomes 1234, the middle group o is 234, and
			// p / 1000 = 1 gives "1,234,567".
			int o = p % 1000;
			if (o < 10) {
				rets = "00" + o + "," + rets;
			} else if (o < 100){
				rets = "0" + o + "," + rets;
			} else {
				rets = o + "," + rets;
			}
			//３回
			p = p / 1000;
			rets = p + "," + rets;

		}
		return rets;
	}

	//set array ID
	private void BCSetGoalArrayId (int[] added) {
		data = new int[added.Length];
		for (int i = 0; i < added.Length; i++) {
			// A type outside 1 to 3 leaves the entry at 0.
			switch (dgtypes[i]) {
			case 1:
				//ISOS
				data[i] = added[0];
				break;
			case 2:
				//DISTANCE
				data[i] = added[1];
				break;
			case 3:
				//ENEMIES
				data[i] = added[2];
				break;
			}
		}
	}

	//Complited
	public void SetTakenBar (int id) {
		goals[id].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
		// Only the fill Image is disabled, so its "text" child still shows dailtext.
		goals[id].Find("green").GetComponent<Image>().enabled = false;
		goals[id].Find("green").Find("text").GetComponent<Text>().text = dailtext;
	}

	private int[] TakenControll () {
		string z = PlayerPrefs.GetString("dgtaken");
		// The three "dgtaken" flags default to 0; only the value 3 makes SetCurrents treat a goal
		// as done.
		if (z == null || z.Equals(string.Empty)) {
			z = "0;0;0;";
		}
		return IntArrayParse(z, 3);
	}

	/// <summary>
	/// Works like BCDataParse but parses each segment as an int, so an empty segment such as in
	/// "1;;2;" throws a FormatException.
	/// </summary>
	private int[] IntArrayParse (string data, int length) {
		int[] dump = new int[length];
		int count = 0;
		string extract = string.Empty;
		for (int o = 0; o < data.Length; o++) {
			string lot = data.Substring (o, 1);
			if (! lot.Equals (";")) {
				extract = extract + lot;
			} else {
				dump [count] = int.Parse(extract);
				extract = string.Empty;
				count += 1;
			}
		}
		return dump;
	}

	//Lisan
	private void SetLisan () {
		// The saved language id picks the texts for the title, the goals caption, the home and
		// resume buttons, and dailtext. 0 or any unknown id uses English.
		int lid = PlayerPrefs.GetInt("lisanid");
		switch (lid) {
		case 5:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSA";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "METAS DIÁRIAS";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Costas";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Continuar";
			dailtext = "CONCLUÍDO";
			break;
		case 4:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSA";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "METAS DIARIAS";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Espalda";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Continuar";
			dailtext = "TERMINADO";
			break;
		case 8:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "DURAKLATILDI";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "GÜNLÜK HEDEFLER";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Çık";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Devam";
			dailtext = "TAMAMLANDI";
			break;
		case 3:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSA";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "OBIETTIVI QUOTIDIANI";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Uscita";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Continua";
			dailtext = "COMPIUTO";
			break;
		case 9:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSE";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "NITHYENEYULLA LAKSHYAM";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Thudaruka";
			dailtext = "LENGKAP";
			break;
		case 6:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "विराम";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "दैनिक लक्ष्य";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "पीछे";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "जारी";
			dailtext = "संपूर्ण";
			break;
		case 7:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "SELAAN";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "TUJUAN HARIAN";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Melanjutkan";
			dailtext = "SUDAH DISELASAIKAN";
			break;
		case 2:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSE";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "OBJECTIFS QUOTIDIENS";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Sortie";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Continue";
			dailtext = "COMPLÉTÉ";
			break;
		case 10:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "وقفة";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "الأهداف اليومية";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "الى الخلف";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "استمر";
			dailtext = "الانتهاء";
			break;
		case 1:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSE";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "TÄGLICHEN ZIELE";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Hauptmenü";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Weiter";
			dailtext = "BEENDET";
			break;
		default:
			transform.Find("front").Find("gm").GetComponent<Text>().text = "PAUSE";
			transform.Find("goals").Find("caption").GetComponent<Text>().text = "DAILY GOALS";
			transform.Find("front").Find("home").Find("back").Find("txt").GetComponent<Text>().text = "Home";
			transform.Find("front").Find("resume").Find("back").Find("txt").GetComponent<Text>().text = "Resume";
			dailtext = "COMPLETED";
			break;
		}

	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)) {
			// Sets the "Resume" trigger on this panel's Animator and calls no method directly.
			gameObject.GetComponent<Animator>().SetTrigger("Resume");
		}
	}



}
