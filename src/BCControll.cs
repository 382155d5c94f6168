/*
 * Handles the runner's trigger collisions: each contact is sorted by the other collider's tag into
 * enemy kills, obstacle hits, pickups, power-ups and elevator rides, which update counters and UI
 * text and are reported to the root object through SendMessage. RunStart must run first, because
 * it loads the current mission and daily goal data from PlayerPrefs, clears the static power-up
 * state shared with other scripts and scales the volume. Other scripts call the public BCSet
 * methods to move or resize the box collider for ducking, flying and jumping, and Update counts
 * down frame timers that undo some of these changes. Mission progress goes through MissionCheck,
 * and daily goal progress goes through BCCheckDailyGoals, which writes claimed flags back to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;	// added new for interface controll

public class BCControll : MonoBehaviour {
	// externals
	public AudioSource objsfx;
	public Text isotxt;
	public Transform objbar;
	/// <summary>
	/// Assigned in LookMission only when a mission of type 1 to 6 is active or when
	/// BCHomeArea.letstoevent is 1.
	/// </summary>
	private Text misstxt;

	//isocontrolls
	private int isocount;
	private int deadenemy;
	private int collmiss;
	/// <summary>
	/// Multiplier for each iso pickup: 1 normally, 2 while the miso power-up lasts.
	/// </summary>
	private int isomx;
	public ParticleSystem isoef;

	// for daily goals
	private int[] dglimits;
	private int[] dgtypes;
	/// <summary>
	/// Index 0 tracks an iso goal and index 1 an enemy goal: 0 means no such goal today, 1 means
	/// pending, 2 means done or already claimed. SetDailyGoalLimits replaces this array.
	/// </summary>
	private int[] dgCheckin= new int[4];
	/// <summary>
	/// Totals kept from earlier play under "dgveri", in the order isos, distance, dead enemies.
	/// </summary>
	private int[] dgolds;

	// controls for barier
	private Transform barier;

	// to time controll for shidobj
	public static int misost= 0;
	public static int shidst;
	public static int maidst;
	public static int shidid;

	// for touch
	private int downtime;
	/// <summary>
	/// animId 112 or 121 turns contact with a "redcop" into a kill. When atime counts down to 0,
	/// animId is reset to 0.
	/// </summary>
	private int animId; private int atime;
	/// <summary>
	/// Frames left before the collider center lowered by BCSetGjump returns to height 12.
	/// </summary>
	private int batime;

	// for mission 
	private int mistype;
	private int mislimit;
	private int missCnt;


	public void RunStart(){
		isocount= 0;
		// commond
		LookMission();
		isomx= 1;
		ResetStaticos();

		// rating settings
		int sfx= (int) (PlayerPrefs.GetFloat("sfxvol") * 100);
		int mvol= (int) (audio.volume * 100);
		// Example: sfxvol 0.5 gives sfx 50, and volume 0.8 gives mvol 80, so the new volume is
		// 80*50/10000 = 0.4. The int casts round both factors down to steps of 0.01.
		audio.volume= (mvol * sfx) / 10000f;
	}

	void OnTriggerEnter(Collider other) {
		// A hit retags the enemy as "hitit", so the same collider cannot count as a kill a second
		// time.
		if(((animId == 112)|| (animId == 121)) && (other.transform != null) && (other.transform.tag.Equals("redcop"))){
			deadenemy ++;
			other.transform.tag= "hitit";
			other.transform.parent.SendMessage("BCDoHit");
			if(dgCheckin[1] == 1){
				BCCheckDailyGoals();	// decide for daily goals
			}

			if(mistype == 5){
				MissionCheck(deadenemy);
			}else if(BCHomeArea.letstoevent == 1){
				misstxt.text= string.Empty + deadenemy;
			}
		}else if(other.tag.Equals("enemy")|| other.tag.Equals("yewcop")|| other.tag.Equals("redcop")|| other.tag.Equals("laser")|| other.tag.Equals("barrier")|| other.tag.Equals("gbh")|| other.tag.Equals("rocc")){
			// While the shield is on, obstacle contact is ignored completely.
			if(shidid == 1){
				return;		// for shields
			}
			// Only slots 0 (isos) and 3 (kills) are filled. The barrier is stored so that
			// BCClearBarier can clear it later.
			int[] values= new int[4];
			values[0]= isocount;
			values[3]= deadenemy;
			transform.root.SendMessage("BCValues", values);
			barier= other.transform;

			if(other.tag.Equals("rocc")){
				// The parent is stored because this child object is destroyed on the next line.
				barier= other.transform.parent;
				Destroy(other.gameObject);
			}else if(other.tag.Equals("laser")){
				transform.parent.SendMessage("BCElectric");
			}
		}else if(other.tag.Equals("iso")){
			// Each iso adds 2 while the miso power-up is active.
			isocount += isomx;
			isotxt.text= string.Empty + isocount;
			audio.PlayOneShot(audio.clip);
			if(isoef != null){
				isoef.gameObject.SetActive(true);
				isoef.Play();
			}
			Destroy(other.gameObject);

			if(dgCheckin[0] == 1){
				BCCheckDailyGoals();	// decide the daily goals
			}
			if(mistype == 6){
				MissionCheck(isocount);
			}
		}else if(other.tag.Equals("pile")){
			// The pile's grandparent is told which runner touched it.
			other.transform.parent.transform.parent.SendMessage("BCTouchedPile", transform);
			isocount ++;
			isotxt.text= string.Empty + isocount;
			Destroy(other.gameObject);
		}else if(other.tag.Equals("laptop")){	// speed limit
			objsfx.PlayOneShot(objsfx.clip);
			// These pickups count toward the mission limit shown as "collected/limit".
			collmiss ++;
			Destroy(other.gameObject);
			misstxt.text= collmiss + "/" + mislimit;
			// check mission
			MissionCheck(collmiss);
		}else if(other.tag.Equals("hele")){	// the elevator's cabin carries the runner root
			Transform mroot= transform.root;
			// Reparenting the root makes the whole runner move with the cabin.
			mroot.parent= other.transform;
			mroot.SendMessage("EnterOfHele");
		}else if(other.tag.Equals("sec")){
			transform.root.SendMessage("BCSCS", -1);	// shield controll
		}else if(other.tag.Equals("miso")){
			objsfx.PlayOneShot(objsfx.clip);
			SetObjBar(0);
			Destroy(other.gameObject);
		}else if(other.tag.Equals("shid")){
			objsfx.PlayOneShot(objsfx.clip);
			SetObjBar(1);
			Destroy(other.gameObject);
		}else if(other.tag.Equals("magn")){
			objsfx.PlayOneShot(objsfx.clip);
			SetObjBar(2);
			Destroy(other.gameObject);
		}else if(other.tag.Equals("ogem")){
			objsfx.PlayOneShot(objsfx.clip);
			// The gem total is saved to PlayerPrefs at once, not at the end of the run.
			int gemcnt= PlayerPrefs.GetInt("gemcnt");
			gemcnt ++;
			PlayerPrefs.SetInt("gemcnt", gemcnt);
			Destroy(other.gameObject);
		}else if(other.tag.Equals("spto")){
			objsfx.PlayOneShot(objsfx.clip);
			int stcnt= PlayerPrefs.GetInt("spintoken");
			stcnt ++;
			PlayerPrefs.SetInt("spintoken", stcnt);
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// od selects the power-up: 0 gives double isos for 8 s, 1 gives the shield with no timer set
	/// here, and 2 gives the magnet for 12 s. In each case the bar's icon is swapped, the bar is
	/// shown and it receives od.
	/// </summary>
	private void SetObjBar(int od){
		switch(od){
			case 0:		// miso happiness
				isomx= 2;
				// Example: at 30.4 s this gives 30 + 8 = 38. Update drops isomx back to 1 once the
				// rounded time exceeds 38, which first happens at 38.5 s.
				misost= (int) Mathf.Round(Time.timeSinceLevelLoad) + 8;
				objbar.Find("imge").GetComponent<Image>().sprite= Resources.Load("misimage/miso", typeof(Sprite)) as Sprite;
			break;
			case 1:		// shid invisible
				shidid= 1;
				objbar.Find("imge").GetComponent<Image>().sprite= Resources.Load("misimage/shid", typeof(Sprite)) as Sprite;
			break;
			case 2:		// maid magnet
				maidst= (int) Mathf.Round(Time.timeSinceLevelLoad) + 12;
				objbar.Find("imge").GetComponent<Image>().sprite= Resources.Load("misimage/magn", typeof(Sprite)) as Sprite;
			break;
		}
		objbar.gameObject.SetActive(true);
		objbar.SendMessage("SetParams", od);
	}
	/// <summary>
	/// Each goal slot is checked against this run's count plus earlier totals. Example: with
	/// dgolds[0] = 120 and a limit of 200, the goal completes when isocount reaches 80. Setting the
	/// state to 2 stops any later re-check.
	/// </summary>
	private void BCCheckDailyGoals(){
		for(int i= 0; i < dgtypes.Length; i ++){
			switch(dgtypes[i]){
				case 1:		// iso
					if(dgCheckin[0] == 1){
						if(isocount + dgolds[0] >= dglimits[i]){
							dgCheckin[0]= 2;
							DailyGoalCompleted(i);
							// send widget controls
							transform.root.SendMessage("DailyGoalCompleted");
						}
					}
				break;
				case 3://	enemy
					if(dgCheckin[1] == 1){
						if(deadenemy + dgolds[2] >= dglimits[i]){
							dgCheckin[1]= 2;
							DailyGoalCompleted(i);
							// widget coontrols
							transform.root.SendMessage("DailyGoalCompleted");
						}
					}
				break;
			}
		}
	}
	void Update(){
		if(batime > 0){
			batime --;
			if(batime == 0){
				BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
				boxs.center= new Vector3(0, 12, 0);
			}
		}
		if(atime > 0){
			atime --;
			if(atime == 0){
				animId= 0;
			}
		}
		if((isomx == 2)&& (misost < Mathf.Round(Time.timeSinceLevelLoad))){
			isomx= 1;
		}
	}
	public void BCSetDown(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		// Moves the collider center down for ducking. BCSetNormal undoes this.
		boxs.center= new Vector3(0, -12, 0);
	}
	public void BCSetNormal(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		boxs.center= new Vector3(0, 12, 0);
	}
	public void BCAnimId(int id){
		animId= id;
	}
	IEnumerator BCDefaultAnimId(){
		yield return new WaitForSeconds(0.2f);
		animId= 0;
	}
	public void BCSetFly(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		// Swaps the y and z sizes so the collider lies flat while flying.
		boxs.size= new Vector3(8, 8, 24);
		boxs.center= new Vector3(0, 14, 0);
	}
	public void BCSetFlyNormaly(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		boxs.size= new Vector3(8, 24, 8);
		boxs.center= new Vector3(0, 12, 0);
	}
	public void BCSetGjump(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		boxs.center= new Vector3(0, 24, 0);
		// After 64 Update frames, the raised center returns to 12.
		batime= 64; animId= 2;	// change gjump to jump
	}
	public void BCSetSofiso(ParticleSystem sofi){
		isoef= sofi;
	}
	public void BCClearBarier(){
		ResetStaticos();
		if(barier != null){
			barier.root.SendMessage("ClearForward", barier.transform);
		}
	}
	public void BCDifAnim(){
		animId= 0;
	}
	private void SetDailyGoalLimits(){
		string record= PlayerPrefs.GetString("willsave");
		// initial sure
		string[] datas= BCDataParse(record, 15);
		dglimits= new int[3];
		dgtypes= new int[dglimits.Length];
		int k= 0;
		dgCheckin= new int[4];
		for(int i= 0; i < datas.Length; i ++){
			if(i % 5 == 1){
				dglimits[k]= int.Parse(datas[i]);
			}else if(i % 5 == 4){
				dgtypes[k]= int.Parse(datas[i]);
				k ++;
			}
		}
		// daily goal control
		int[] dgflags= DailyGoalControll();
		for(int i= 0; i < dgtypes.Length; i ++){
			switch(dgtypes[i]){
				case 1:		// avidity
					if(dgflags[i] != 0){
						dgCheckin[0]= 2;
					}else{
						dgCheckin[0]= 1;
					}
				break;
				case 3:		// enemy
					if(dgflags[i] != 0){
						dgCheckin[1]= 2;
					}else{
						dgCheckin[1]= 1;
					}
				break;
			}
		}
		// past gold records
		OldDGData();
	}
	private void OldDGData(){
		dgolds= new int[3];
		string dgCheck= PlayerPrefs.GetString("dgveri");
		if((dgCheck == null) || dgCheck.Equals(string.Empty)){
			dgCheck= "0;0;0;";		// isos; distance; dead enemies;
		}
		dgolds= IntArrayParse(dgCheck, 3);
	}
	/// <summary>
	/// Splits data on ';'. Each field must end with ';', and any text after the last ';' is
	/// dropped. Slots that are never filled stay null.
	/// </summary>
	private string[] BCDataParse(string data, int length){
		string[] rts= new string[length];
		int a= 0;
		string dts= string.Empty;
		for(int i= 0; i < data.Length; i ++){
			if(!data.Substring(i, 1).Equals(";")){
				dts += data.Substring(i, 1);
			}else{
				rts[a]= dts;
				dts= string.Empty;
				a ++;
			}
		}
		return rts;
	}
	/// <summary>
	/// Marks slot id as claimed and saves the three flags in the same "a;b;c;" form.
	/// </summary>
	private void DailyGoalCompleted(int id){
		string dgData= PlayerPrefs.GetString("dgtaken");
		if((dgData == null) || dgData.Equals(string.Empty)){
			dgData= "0;0;0;";		// dfpack; dfturn; dfspin;
		}
		int[] dgflags= IntArrayParse(dgData, 3);
		dgflags[id]= 1;
		dgData= dgflags[0] + ";" + dgflags[1] + ";" + dgflags[2] + ";";
		PlayerPrefs.SetString("dgtaken", dgData);
	}
	private int[] DailyGoalControll(){
		string dgData= PlayerPrefs.GetString("dgtaken");
		if((dgData == null) || dgData.Equals(string.Empty)){
			dgData= "0;0;0;";		// dfpack; dfturn; dfspin;
		}
		return IntArrayParse(dgData, 3);
	}
	/// <summary>
	/// Counts a kill the same way the contact branch does, but without a collision.
	/// </summary>
	public void RedHid(){		// if enemy touch with enemies
		deadenemy ++;
		if(dgCheckin[1] == 1){
			BCCheckDailyGoals();	// decide for daily goals
		}

		if(mistype == 5){
			MissionCheck(deadenemy);
		}else if(BCHomeArea.letstoevent == 1){
			misstxt.text= string.Empty + deadenemy;
		}
	}
	public void SendPauseData(){
		int[] values= new int[5];
		values[0]= isocount;
		values[3]= deadenemy;
		// Slot 4 carries the current mission progress.
		values[4]= missCnt;
		transform.root.SendMessage("BCPausedValues", values);
	}
	public void MissionCompleted(){
		BoxCollider boxs= gameObject.GetComponent<BoxCollider>();
		// Disabling the collider stops all further trigger handling.
		boxs.enabled= false;
		boxs.size= new Vector3(0, 0, 0);
	}

	// for load
	private int[] IntArrayParse(string data, int length){
		int[] rts= new int[length];
		int a= 0;
		string dts= string.Empty;
		for(int i= 0; i < data.Length; i ++){
			if(!data.Substring(i, 1).Equals(";")){
				dts += data.Substring(i, 1);
			}else{
				rts[a]= int.Parse(dts);
				dts= string.Empty;
				a ++;
			}
		}
		return rts;
	}
	public void Congrulations(){
		int[] values= new int[4];
		values[0]= isocount;
		values[3]= deadenemy;
		transform.root.SendMessage("MissionCompleted", values);
	}

	private void LookMission(){
		mistype= -1;
		mislimit= 0;
		collmiss= 0;
		// "curmission" holds current;limit;type. collmiss is reset first, so the text starts as
		// "0/limit".
		string nowandmission= PlayerPrefs.GetString("curmission");
		if(!nowandmission.Equals(string.Empty)){
			string[] datas= BCDataParse(nowandmission, 3); // current, limit & type
			mistype= int.Parse(datas[2]);
			switch(mistype){
				case 1:	// speed limit
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					mislimit= int.Parse(datas[1]);
					// find mistxt & set text
					misstxt= isotxt.transform.parent.parent.Find("mission").Find("mistxt").gameObject.GetComponent<Text>();
					misstxt.text= collmiss + "/" + mislimit;
				break;
			}

		}else if(BCHomeArea.letstoevent == 1){
			misstxt= isotxt.transform.parent.parent.Find("mission").Find("mistxt").gameObject.GetComponent<Text>();
		}

		SetDailyGoalLimits();
	}
	private void MissionCheck(int miscnt){
		// Types 5 and 6 update the text here, while laptop pickups set the text themselves. Once
		// the limit is reached, mistype becomes -1, so the kill and iso branches stop calling this
		// method.
		if((mistype == 5)|| (mistype == 6)){
			misstxt.text= miscnt + "/" + mislimit;
		}
		missCnt= miscnt;
		if(missCnt >= mislimit){
			mistype= -1;
			// & finish it
			transform.root.SendMessage("OtherMissChecked");
			// hidden shields sec.
			transform.parent.parent.Find("shid").gameObject.SetActive(false);	// deactive shid object
		}
	}
	public void BCFallLiquid(){
		int[] values= new int[4];
		values[0]= isocount;
		values[3]= deadenemy;
		// The shield object is hidden before the fall is reported with the iso and kill counts.
		transform.parent.parent.Find("shid").gameObject.SetActive(false);	// deactive shid object
		transform.root.SendMessage("BCFalledInEmpty", values);
	}
	public void SetLumpCol(){		// hitless lump dark
		BoxCollider[] boxs= gameObject.GetComponents<BoxCollider>();
		// Only the first BoxCollider returned by GetComponents is turned off. LumpEnd turns it
		// back on.
		boxs[0].enabled= false;
	}
	public void LumpEnd(){
		BoxCollider[] boxs= gameObject.GetComponents<BoxCollider>();
		boxs[0].enabled= true;
	}
	private void ResetStaticos(){
		// Clears the static power-up state so nothing carries over from an earlier run, then hides
		// the shield object and the power-up bar.
		misost= 0;
		shidst= 0;
		maidst= 0;
		shidid= 0;
		transform.parent.parent.Find("shid").gameObject.SetActive(false);	// deactive shid object
		if(objbar.gameObject.activeSelf){
			objbar.gameObject.SetActive(false);
		}
	}
}
