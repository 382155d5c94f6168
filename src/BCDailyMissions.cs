/*
 * Shows three daily goals, each with a title, a progress bar, a count label and a reward, plus a
 * countdown to local midnight. On enable it first localizes the static labels. It then chains
 * BCSetDailyMission, BCTakeData, TakenControll and BCFillDataArea, which read the goal
 * definitions, the progress counts and the per-goal states from PlayerPrefs and write them into
 * the UI. SetLisan must run first because the bar buttons use the captions it picks. BareaColor
 * stores a goal as collected and notifies manager, and SendGift hands a goal's reward to bupper.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCDailyMissions : MonoBehaviour {
	public RectTransform bupper;

	public Transform manager;

	/// <summary>
	/// The fill loop runs over tagArea.Length and indexes the three-slot data arrays with the same
	/// index, so tagArea may hold at most three entries.
	/// </summary>
	public Text[] tagArea;
	public RectTransform[] giftArea;

	public Text[] limitArea;

	public Text timeArea;

	public Image[] willFill;
	public Image[] check;

	/// <summary>
	/// Reward sprites indexed by the saved reward type; type 0 leaves the prefab's own sprites in
	/// place.
	/// </summary>
	public Sprite[] gimge;

	/// <summary>
	/// Per-slot goal title, then target, reward type and reward count below, all filled from the
	/// "willsave" record.
	/// </summary>
	private string[] tag;

	private int[] limit;

	private int[] gift;
	private int[] giftCnt;

	/// <summary>
	/// Set once the UI is filled; while false, Update repeats the whole load every frame.
	/// </summary>
	private bool isFill;

	/// <summary>
	/// taken holds each slot's state from "dgtaken" (2 means reached and collectable, 3 means
	/// collected, anything else is in progress); taked holds the progress counts from
	/// "currentdaily".
	/// </summary>
	private int[] taken;
	private int[] taked;

	/// <summary>
	/// Button captions chosen by SetLisan: index 0 for a collectable goal, index 1 for a collected
	/// one.
	/// </summary>
	private string[] texts;
	
	void OnEnable () {
		SetLisan();

		BCSetDailyMission();
	}

	private void BCSetDailyMission(){
		//Read Save Data

		string readField = PlayerPrefs.GetString("willsave");

		// The record is split on semicolons into 15 fields, five per goal.
		string[] getStrData = StringArrayParse(readField,5*3);
		
		tag = new string[3];
		limit = new int[3];
		gift = new int[3];
		
		giftCnt = new int[3];
		
		int cr = 0;
		
		// Fields come in groups of five: title, target, reward type, reward count, and a fifth
		// field that is skipped and only moves cr to the next slot. For example "Run;5;2;100;x;"
		// fills slot 0 with title "Run", target 5, reward type 2 and count 100. Every numeric
		// field must parse as int.
		for(int i=0;i<getStrData.Length;i++){
			if(i%5==0){
				tag[cr] = getStrData[i];
			} else if(i%5==1){
				limit[cr] = int.Parse(getStrData[i]);
			} else if(i%5==2){
				gift[cr] = int.Parse(getStrData[i]);
			} else if(i%5==3){
				giftCnt[cr] = int.Parse(getStrData[i]);

			} else if(i%5==4){
				cr++;
			}
			
		}

		// Progress is read only after the goal definitions exist, since the fill step needs both.
		BCTakeData();
	}
	
	private void BCFillDataArea(){


		int takedDone = 0;

		for(int i=0;i<tagArea.Length;i++){
			tagArea[i].text = tag[i];

			// The reward count is formatted with thousands separators, as is the progress label
			// below.
			giftArea[i].Find("count").GetComponent<Text>().text = BCTextOfNumber(giftCnt[i]);

			if(gift[i] != 0){

				giftArea[i].Find("type").GetComponent<Image>().sprite = gimge[gift[i]];
				giftArea[i].Find("copy").GetComponent<Image>().sprite = gimge[gift[i]];
			}

			// State 3 greys the slot and shows its check; its bar fill is not updated.
			if(taken[i] == 3){
				SetTakenBar(i);
				check[i].enabled = true;
			} else {
				// State 2 forces the shown progress up to the target, shows the check and enables
				// the collect button.
				if(taken[i] == 2){
					taked[i] = limit[i];
					check[i].enabled = true;
					takedDone++;
					SetBarea(i);
				} else {
					check[i].enabled = false;
				}
				
				// Every state except 3 sets the bar fill; with state 2, taked equals limit, so the
				// fill is 1.
				BCFillImge(i,i);
			}

			// Shows progress over target, for example "3/5" or "1,200/5,000".
			limitArea[i].text = BCTextOfNumber(taked[i])+"/"+BCTextOfNumber(limit[i]);

		}

		// Stops Update from reloading the data each frame.
		isFill = true;
	}


	private void TakenControll(){
		string readData = PlayerPrefs.GetString("dgtaken");

		// A missing state record is replaced by three zero states and saved back under "dgtaken".
		if(readData == null || readData.Equals(string.Empty)){
			readData = "0;0;0;";

			PlayerPrefs.SetString("dgtaken",readData);
		}

		taken = IntArrayParse(readData,3);

		BCFillDataArea();

	}

	private void BCTakeData(){
		string readData = PlayerPrefs.GetString("currentdaily");

		// Unlike the state record, missing progress is defaulted to zeros without being saved.
		if(readData == null || readData.Equals(string.Empty)){
			readData = "0;0;0;";
		}

		taked = IntArrayParse(readData,3);

		TakenControll();
	}

	/// <summary>
	/// Splits on ';' one character at a time into a fixed-size array. Each semicolon closes a
	/// field, text after the last semicolon is dropped, unfilled slots stay null, and more than
	/// length fields throws IndexOutOfRangeException. For example "a;b;" with length 3 gives "a",
	/// "b", null.
	/// </summary>
	private string[] StringArrayParse(string data, int length){
		string[] strArray = new string[length];
		
		int sayac = 0;
		
		string comSce = string.Empty;
		
		for(int i=0;i<data.Length;i++){
			if(!data.Substring(i,1).Equals(";")){
				comSce += data.Substring(i,1);
			} else {
				strArray[sayac] = comSce;
				comSce = string.Empty;
				sayac++;
			}
		}
		
		return strArray;
	}

	/// <summary>
	/// Sends the slot's reward type and count as a two-element array to the AddedGift message on
	/// bupper; nothing here marks the goal collected.
	/// </summary>
	public void SendGift(int id){
		int[] giftVer = new int[2];
		
		giftVer[0] = gift[id];
		giftVer[1] = giftCnt[id];



		bupper.SendMessage("AddedGift", giftVer);

	}

	/// <summary>
	/// Turns the slot's "barea" child, a sibling of its fill image, into an active collect button
	/// with the first caption and its animation running.
	/// </summary>
	public void SetBarea(int id){
		willFill[id].transform.parent.Find("barea").GetComponent<Text>().text = texts[0];
		willFill[id].transform.parent.Find("barea").GetComponent<Button>().enabled = true;
		willFill[id].transform.parent.Find("barea").GetComponent<Animator>().enabled = true;

	}
	
	/// <summary>
	/// Marks the slot collected: greys the panel, hides the fill, shows the completed caption and
	/// disables the button, then stores state 3 for this slot.
	/// </summary>
	public void BareaColor(int id){
		willFill[id].transform.parent.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f);
		willFill[id].GetComponent<Image>().enabled = false;
		willFill[id].transform.parent.Find("barea").GetComponent<Text>().text = texts[1];
		willFill[id].transform.parent.Find("barea").GetComponent<Button>().enabled = false;
		willFill[id].transform.parent.Find("barea").GetComponent<Animator>().enabled = false;

		// The state record is re-read from PlayerPrefs rather than taken from the taken field, so
		// the other slots keep their saved values.
		string readData = PlayerPrefs.GetString("dgtaken");
		
		if(readData == null || readData.Equals(string.Empty)){
			readData = "0;0;0;";
		}
		
		int[] willSave = IntArrayParse(readData,3);

		willSave[id] = 3;


		// Rewritten in the "a;b;c;" form that IntArrayParse expects; for example, states 2, 0, 1
		// with id 0 become "3;0;1;".
		readData = willSave[0]+";"+willSave[1]+";"+willSave[2]+";";

		PlayerPrefs.SetString("dgtaken",readData);

		// The manager is told only after the new state is saved.
		manager.SendMessage("BCCheckDailyGoals");

	}
	
	/// <summary>
	/// Makes the same visual change as BareaColor without saving or messaging; the fill step uses
	/// it for slots already in state 3.
	/// </summary>
	public void SetTakenBar(int id){

		willFill[id].transform.parent.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f);
		willFill[id].GetComponent<Image>().enabled = false;
		willFill[id].transform.parent.Find("barea").GetComponent<Text>().text = texts[1];;
		willFill[id].transform.parent.Find("barea").GetComponent<Button>().enabled = false;
		willFill[id].transform.parent.Find("barea").GetComponent<Animator>().enabled = false;
		
	}

	/// <summary>
	/// Splits the same way as StringArrayParse, but each field goes through int.Parse, so an empty
	/// or non-numeric field throws FormatException; slots with no field stay 0.
	/// </summary>
	private int[] IntArrayParse(string data, int length){
		int[] strArray = new int[length];
		
		int sayac = 0;
		
		string comSce = string.Empty;
		 
		for(int i=0;i<data.Length;i++){
			if(!data.Substring(i,1).Equals(";")){
				comSce += data.Substring(i,1);
			} else {
				strArray[sayac] = int.Parse(comSce);
				comSce = string.Empty;
				sayac++;
			}
		}
		
		return strArray;
	}

	private void SetLisan(){
		
		// Picks the captions, the panel title and the reward labels by the stored language id; any
		// id not listed, including the 0 that GetInt returns when nothing is stored, falls to the
		// English default.
		int dLisan = PlayerPrefs.GetInt("lisanid");

		switch(dLisan){
		case 5:
			texts = new string[2];
			texts[0] = "PEGUE";
			texts[1] = "CONCLUÍDO";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "METAS DIÁRIAS";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Prêmio :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Prêmio :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Prêmio :";
			
			break;
		case 4:
			texts = new string[2];
			texts[0] = "RECOGE";
			texts[1] = "TERMINADO";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "METAS DIARIAS";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			
			break;
		case 8:
			texts = new string[2];
			texts[0] = "AL";
			texts[1] = "TAMAMLANDI";

			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "GÜNLÜK HEDEFLER";

			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Ödül :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Ödül :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Ödül :";
			
			break;
		case 3:
			texts = new string[2];
			texts[0] = "PRENDI";
			texts[1] = "COMPIUTO";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "OBIETTIVI QUOTIDIANI";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Premio :";
			
			break;

		case 9:
			texts = new string[2];
			texts[0] = "EDUKKUKA";
			texts[1] = "LENGKAP";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "NITHYENEYULLA LAKSHYAM";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Sammaanam :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Sammaanam :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Sammaanam :";

			break;
		case 6:
			texts = new string[2];
			texts[0] = "लें";
			texts[1] = "संपूर्ण";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "दैनिक लक्ष्य";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "रिवार्ड :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "रिवार्ड :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "रिवार्ड :";

			break;

		case 7:
			texts = new string[2];
			texts[0] = "AMNIL";
			texts[1] = "SUDAH DISELASAIKAN";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "TUJUAN HARIAN";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Penghrgaan :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Penghrgaan :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Penghrgaan :";

			break;
		case 2:
			texts = new string[2];
			texts[0] = "PRENDS";
			texts[1] = "COMPLÉTÉ";

			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "OBJECTIFS QUOTIDIENS";

			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Récompense :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Récompense :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Récompense :";
			
			break;
		case 10:
			texts = new string[2];
			texts[0] = "أخذ";
			texts[1] = "الانتهاء";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "الأهداف اليومية";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "مكافأة :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "مكافأة :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "مكافأة :";
			
			break;
		case 1:
			texts = new string[2];
			texts[0] = "ALLES";
			texts[1] = "BEENDET";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "TÄGLICHEN ZIELE";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Belohnung :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Belohnung :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Belohnung :";
			
			break;
		default:
			texts = new string[2];
			texts[0] = "TAKE";
			texts[1] = "COMPLETED";
			
			transform.parent.Find("caption").Find("goals").GetComponent<Text>().text = "DAILY GOALS";
			
			tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text = "Reward :";
			tagArea[1].transform.parent.Find("gift").GetComponent<Text>().text = "Reward :";
			tagArea[2].transform.parent.Find("gift").GetComponent<Text>().text = "Reward :";
			
			break;
		}
		
		// Shifts the reward boxes by ten units for each character the reward label has beyond
		// eight: "Reward :" (8 characters) gives 0, "Récompense :" (12) gives 40, and shorter
		// labels give a negative offset.
		int anda = (tagArea[0].transform.parent.Find("gift").GetComponent<Text>().text.Length-8)*10;
		
		giftArea[0].anchoredPosition = new Vector2(anda,8);
		giftArea[1].anchoredPosition = new Vector2(anda,8);
		giftArea[2].anchoredPosition = new Vector2(anda,8);

	}
	
	
	private void BCFillImge(int id,int r){
		
		// Float division gives a fractional fill, so 3 of 4 gives 0.75; the only caller passes the
		// same index for both arguments.
		float ecd = taked[id];
		float lcd = limit[r];
		
		willFill[id].fillAmount = ecd/lcd;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isFill){
			BCSetDailyMission();
		}

		int h,m,s;
		
		string timtxt = string.Empty;
		
		// Time left until local midnight: at 14:05:30 this gives 9, 54 and 29, shown as
		// "09:54:29".
		h = 23 - System.DateTime.Now.Hour;
		
		m = 59 - System.DateTime.Now.Minute;
		
		s = 59 - System.DateTime.Now.Second;
		
		timtxt = string.Empty+h;
		
		// Only the hour is padded here; minutes and seconds are padded below.
		if(h < 10) {
			timtxt = "0"+h;
		}
		
		
		if(m < 10){
			timtxt = timtxt+":0"+m;
		} else {
			timtxt = timtxt+":"+m;
		}
		
		
		
		if(s < 10){
			timtxt = timtxt+":0"+s;
		} else {
			timtxt = timtxt+":"+s;
		}
		
		timeArea.text = timtxt;
	}

	/// <summary>
	/// Formats with comma thousands separators and pads inner groups to three digits: 999 stays
	/// "999", 1005 becomes "1,005" and 1234567 becomes "1,234,567". Values below 1000, negatives
	/// included, are printed unchanged.
	/// </summary>
	private string BCTextOfNumber(int cnt){
		string rettxt = string.Empty;
		
		if(cnt < 1000){
			rettxt = string.Empty+cnt;
		} else if(cnt < 1000000){
			int rmnderA = cnt % 1000;
			
			rettxt = string.Empty+rmnderA;
			
			if(rmnderA < 10){
				rettxt = "00"+rmnderA;
			} else if(rmnderA < 100){
				rettxt = "0"+rmnderA;
			}
			
			rmnderA = cnt/1000;
			
			rettxt=rmnderA+","+rettxt;
		} else if(cnt >= 1000000){
			int rmnderA = cnt % 1000;
			
			rettxt = string.Empty+rmnderA;
			
			if(rmnderA < 10){
				rettxt = "00"+rmnderA;
			} else if(rmnderA < 100){
				rettxt = "0"+rmnderA;
			}
			
			rmnderA = cnt/1000;
			
			int rmnderB = rmnderA%1000;
			
			if(rmnderB < 10){
				rettxt = "00"+rmnderB+","+rettxt;
			} else if(rmnderB < 100){
				rettxt = "0"+rmnderB+","+rettxt;
			} else{
				rettxt = rmnderB+","+rettxt;
			}
			
			rmnderA = rmnderA/1000;
			
			rettxt=rmnderA+","+rettxt;
		}
		
		return rettxt;
	}

}
