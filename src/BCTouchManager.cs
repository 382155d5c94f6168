/*
 * Moves the runner object forward each frame and turns keys and swipes into move commands for the
 * horizontal and vertical child objects. Update does nothing while sceneid is 0. Otherwise it adds
 * distance every fourth frame, refreshes the distance text, mission bar and daily goal, and picks
 * a motion rule by gamestatus. Speed comes from the BCSCS sector table, and osp holds the base
 * value that pauses, short slowdowns and restarts go back to. BCSetRun loads the character factor,
 * mission and goal data from PlayerPrefs, and results are passed on to scenem as int arrays.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class BCTouchManager : MonoBehaviour
{
	/// <summary>
	/// Distance so far; Update adds factor to it every fourth frame, and BCValues, BCFalledInEmpty,
	/// MissionCompleted and BCPausedValues copy it into index 1 of their arrays.
	/// </summary>
	private int disz;
	/// <summary>
	/// Distance added per count, set in BCSetRun to twice the third field of the character record.
	/// </summary>
	private int factor;
	private int swipId;
	/// <summary>
	/// Set to 1 by a touch's Began phase and cleared when that touch makes a swipe or ends, so each
	/// touch gives at most one move.
	/// </summary>
	private int touchId;
	/// <summary>
	/// Update returns at once while this is 0; crash, pause, free position and the end of ASlower
	/// clear it, and the run starters set it to 1.
	/// </summary>
	private int sceneid;
	public Transform vchild;
	public Transform hchild;
	public Transform runmanager;
	public Transform camgravity;
	/// <summary>
	/// Frame counter from 0 to 4; at 4 the distance is advanced and the counter resets.
	/// </summary>
	private int upgwait;
	/// <summary>
	/// Frames left of a temporary speed; when it reaches 0, speed goes back to osp.
	/// </summary>
	private int littlewait;
	private int speed;
	/// <summary>
	/// Values 4 and 6 are also assigned; Update has no branch for them, so no forward move happens
	/// in those states.
	/// </summary>
	private int gamestatus; // (1>-(move game, 2>-(fly game, 3>glide then continue, 5>walk, sector 3 ile tetiklenecek
	/// <summary>
	/// Result array kept by BCValues or BCFalledInEmpty for BCShowCanvas; null before either has
	/// run.
	/// </summary>
	private int[] gvalues;
	/// <summary>
	/// Level time in whole seconds at which the next sector starts; only sectors 0 and 1 set it,
	/// and it is -1 once spent.
	/// </summary>
	private int aspirintime;
	private float xwalkspd;
	private int flyfalltime;
	private Transform actionCam;
	/// <summary>
	/// Base speed saved by BCSCS and BCSlowGJump; pause resume, restarts and the end of littlewait
	/// restore it.
	/// </summary>
	private int osp;
	//coklu gorev icin degiskenler
	private int[] dglimits;
	private int[] dgtypes;
	private int[] dgCheckin;
	private int[] dgolds;
	//----->tek gorev(mission) icin degiskenler
	private int mistype;
	private int mislimit;
	private Image mismask;
	/// <summary>
	/// Fills in the distance, keeps the array for BCShowCanvas and stops motion; the caller's array
	/// is changed in place.
	/// </summary>
	public void BCValues(int[] vls){
		vls[1]=this.disz;
		this.gvalues=vls;
		runmanager.Find("runner").SendMessage("BCCrashed");
		speed=0;
		sceneid = 0;

	}

	public void BCFalledInEmpty(int[] vls){
		vls[1]=this.disz;
		this.gvalues=vls;
		speed=0;
		sceneid=0;
	}
	
	private void BCShowCanvas(){
		scenem.SendMessage ("BCRunnerCrashed", gvalues);
	}

	public void MissionCompleted(int[] vls){
		vls[1]=this.disz;
		scenem.SendMessage("BCMissCompleted",vls);
	}

	/// <summary>
	/// Steps forward once, then runs at 128 for 32 frames; osp is not touched, so Update then
	/// restores the last base speed.
	/// </summary>
	public void BCLittleWait(){
		transform.Translate (Vector3.forward * Time.deltaTime * 4);
		this.littlewait=32;
		this.speed=128;
	}

	void Update(){
		if(sceneid==0){
			return;
		}
		
				// Keys act only in normal run and only one per frame, with W checked first.
				if(gamestatus==1){
					if(Input.GetKeyDown(KeyCode.W))//yukari hareket icin
					{
						vchild.SendMessage("BCGetVertical",2);//bu degere bakarak, zipla, gjump, lump, lup...ca
					}
					else if(Input.GetKeyDown(KeyCode.S))//asagi hareket icin
					{
						vchild.SendMessage("BCGetVertical",-2);//bu degere bakarak, zipla, gjump, lump, lup...ca
					}
					else if(Input.GetKeyDown(KeyCode.A))//sola hareket icin
					{
						hchild.SendMessage("BCSetHorizontal",-1);//bk geri giden method
					}
					else if(Input.GetKeyDown(KeyCode.D))//saga hareket icin
					{
						hchild.SendMessage("BCSetHorizontal",1);//bk, ileri giden method
					}
				}
				
		if(littlewait > 0){
			littlewait--;
			if(littlewait==0){
				speed=osp;
			}
		}

		// Example with factor 2: disz goes 2, 4, 6 on frames 4, 8, 12, which is 30 per second at
		// 60 frames a second.
		if(upgwait < 4){
			upgwait++;
			if(upgwait==4){
				this.disz += factor;
				string textola = string.Empty+this.disz;
				// Above 999 a dot splits off the thousands and the rest is padded to three digits:
				// 1005 shows 1.005, and 12345 shows 12.345.
				if(this.disz >= 1000){
					textola = this.disz/1000 + ".";
					int kalan = this.disz%1000;
					if(kalan < 10){
						textola += "00"+kalan;
					}else if(kalan < 100){
						textola += "0"+kalan;
					}else{
						textola += kalan;
					}
				}
				distxt.text=textola;
				upgwait=0;
				if(mistype==0){
					MissionCheck(this.disz);
				}
				// Only 1 means an open daily distance goal; 0 (no such goal) and 2 (done) skip the
				// check.
				if(dgCheckin[0]==1){
					DailyGoalControll(this.disz);
				}
			}
		}

		if(gamestatus==1){
			// A speed of zero or less moves on to the next sector, which sets a new table speed;
			// from sector 0 that gives 510.
			if(speed <= 0 ){
				BCSCS(-1);
			}
			
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
			
			foreach(Touch dokunus in Input.touches)
			{
				if(dokunus.phase==TouchPhase.Began)
				{
					touchId=1;
				}
				if(touchId==1)
				{
					if(dokunus.phase==TouchPhase.Moved){
						float x,y;
						// Both deltas come from the first touch and are doubled before the
						// thresholds are applied.
						x =  Input.GetTouch(0).deltaPosition.x*2;
						y =  Input.GetTouch(0).deltaPosition.y*2;
						// A swipe counts when one axis is over 1.4 times the other and over 6: a
						// delta of (4,1) gives x 8 and y 2, and since 8 > 2.8 and 8 > 6 it is a
						// right swipe.
						if(Mathf.Abs(x)>Mathf.Abs(y*1.4f) && Mathf.Abs(x)>6f)
						{
							this.touchId=0; //bu dokunus tamam
							if(x>0)//saga
							{
								hchild.SendMessage("BCSetHorizontal",1);//ileri
							}
							else//sola
							{
								hchild.SendMessage("BCSetHorizontal",-1);//geri
							}
							// Returning ends this frame, so the aspirin timer check below waits
							// for the next one.
							return;
						}
						else if(Mathf.Abs(y)>Mathf.Abs(x*1.4f) && Mathf.Abs(y)>6f)
						{
							this.touchId=0; //bu dokunus tamam
							if(y>0)//yukari
							{
								vchild.SendMessage("BCGetVertical",2);//yuk
							}
							else//asagi
							{
								vchild.SendMessage("BCGetVertical",-2);//asa
							}
							return;				
						}
					}else if(dokunus.phase==TouchPhase.Ended){
						this.touchId=0;
					}
				}
			}
			//eger aspirintime>0 iken(ilac alinmis olsun), aspirintime artik Time.timeSinceLevelLoad degerini asmis ise(ilac suresi bitmis olsun)
			if(aspirintime > 0 && aspirintime < Mathf.Round(Time.timeSinceLevelLoad)){
				aspirintime = -1;
				BCSCS(-1);
			}
		}else if(gamestatus==2){
			// Flying uses gspd, which BCFlyToStandup, EndGravityTurorial and ASlower set, not
			// speed.
			transform.Translate (Vector3.forward * Time.deltaTime * gspd);
		}else if(gamestatus==3){
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
		}else if(gamestatus==5){
			// Only counts down; no forward move happens in this state.
			if(flyfalltime > 0){
				flyfalltime--;
			}
		}
		
		return;
	}
	
	public void BCFreePos(){
		hchild.SendMessage("BCSetFreePos");
		sceneid=0;
	}
	
	public void BCSetRun(){
		// The stored record is split on semicolons; with the fallback record the third field is 1,
		// so factor becomes 2.
		int id=PlayerPrefs.GetInt ("curcarId");//bu carin btsn xlsin aliniyor
		string btsn = PlayerPrefs.GetString ("character" + id);
		if(btsn==null || btsn.Equals(string.Empty)){
			btsn="EAGLE HEAD;0;1;0;0;0;0;2;";
		}
		this.factor = 2 * BCXFactorParse(btsn, 8);
		hchild.SendMessage("BCSetRunStart");
		vchild.SendMessage("BCSetDefault");
		// When stareaid is above 1, sceneid and gamestatus are left as they were; AfterDiffRun
		// sets them with sector 0.
		if(BCSceneManager.stareaid <= 1){//bu blok demoda calisacak
			sceneid=1;
			BCSCS(0);
			gamestatus=3;
		}
		
		
		runmanager.Find("runner").Find("body").SendMessage("RunStart");
		// Mission and daily goal state is loaded here, and Update reads mistype and dgCheckin
		// while counting distance.
		LookMission();
	}

	 //run basladiktan 1 milisn sonra, oyunda animatorListener ile gelen komut sikma
	public void BCSetCon(){
		runmanager.Find("runner").gameObject.SetActive(true);
	}
	
	public void BCCrashed(int[] values){
		speed=0;
		sceneid=0;
		scenem.SendMessage ("BCRunnerCrashed", values);
	}
	
	public void BCCompleted(int[] values){
		speed=0;
		sceneid=0;
		scenem.SendMessage ("BCMissCompleted", values);
	}

	private void BCSetGravityArea(){//no gravity area, run manager components
		// Adds the weightless movement and camera follow scripts by name; BCWakeUped and
		// BCChangeCamera remove them again.
		runmanager.gameObject.AddComponent("BCNoGravityMoves");
		camgravity.gameObject.AddComponent("BCFollowRunner");
		camgravity.SendMessage("BCTarget",runmanager);
		runmanager.SendMessage("BCSetZeroGravity");
		gamestatus=5;
	}

	private void BCGrAreaWait(){
		gamestatus=3;
		hchild.SendMessage("BCHorMiddle");
		vchild.GetComponent<Animator>().enabled=false;
	}

	private void BCSlowlyRunToArea(){
		xwalkspd=8;
		// No Update branch handles 4, so forward motion stops here.
		gamestatus=4;
		runmanager.Find("runner").SendMessage("BCRunRun");
	}

	/// <summary>
	/// Acts only during a glide (status 3), so calls after the switch to 5 do nothing.
	/// </summary>
	public void BCNoGround(){//sync
		if(gamestatus==3){
			BCSetGravityArea();	
		}
	}

	

	public void BCFlyToStandup(){
		xwalkspd=128;
		gamestatus=2;
		// A gspd of 480 drives Update's flying branch.
		this.gspd=480;
	}

	public void BCExitGrArea(){
		runmanager.SendMessage("BCUpperAndLock");
	}
	
	public void BCNoGravityExited(){
		// Leaves flight only once; afterwards the status is 5, so repeat calls do nothing.
		if(gamestatus==2){
			BCChangeCamera();
			gamestatus=5;

			runmanager.GetComponent<Animator>().enabled=true;
			runmanager.GetComponent<Animator>().Play("flyfall");
			runmanager.Find("runner").SendMessage("BCRunThenFly");
		}

	}
	public void BCChangeCamera(){
		// actionCam is cached here and BCSetRunScene uses it, so BCSetRunScene needs this to have
		// run first.
		actionCam=runmanager.Find("actioncam");
		actionCam.gameObject.SetActive(true);
		Camera.main.transform.parent=actionCam.transform;
		Destroy(camgravity.gameObject.GetComponent("BCFollowRunner"));
		camgravity.transform.localPosition=new Vector3(0,0,0);
	}
	
	public void BCWakeUped(){//flying then fall animation end, editte name locked
		runmanager.Find("runner").SendMessage("BCRunnerWakeUp");
		Destroy(runmanager.gameObject.GetComponent("BCNoGravityMoves"));
	}
	
	/// <summary>
	/// Puts the main camera back under camgravity at 14 up and 8 back, resets the run manager and
	/// turns the child animators on for normal run.
	/// </summary>
	public void BCSetRunScene(){
		gamestatus=1;
		Camera.main.transform.parent=camgravity.transform;
		Camera.main.transform.localPosition=new Vector3(0,14,-8);
		
		runmanager.GetComponent<Animator>().enabled=false;
		
		runmanager.transform.localPosition=new Vector3(0,0,0);
		actionCam.gameObject.SetActive(false);
		hchild.GetComponent<Animator>().enabled=true;
		vchild.GetComponent<Animator>().enabled=true;
	}

	public void BCSlowGJump(){//(normalde, OnTouchEnter ile calisir, fakat bu callback lupVariableSecLib.cs den ile, yalniz gjump animasyonunda tetikleniyor
		littlewait=32;
		// Saves the current speed as the base, then runs at 320 until littlewait's 32 frames end.
		osp=speed;
		speed=320;
	}

	public void BCGoAhead(){
		if(gamestatus==2){//bu bolum flying then falling animasyonu bitince aktif olur ve flag degisir,
			sceneid=1;
			runmanager.Find("runner").SendMessage("GooFlying");
		}else{
			BCGoRun();//akabinde runn durumuna gecilir
		}
	}

	/// <summary>
	/// Returns to normal running at the base speed and lets Update run again.
	/// </summary>
	private void BCGoRun(){
		hchild.SendMessage("RunAfterFall");
		vchild.SendMessage("BCSetTwice");
		sceneid=1;
		speed=osp;
		gamestatus=1;
		runmanager.Find("runner").SendMessage("BCSetCRenderer");
	}

	/// <summary>
	/// A field is stored only when a semicolon ends it, so text after the last one is dropped; more
	/// fields than length throw, and fewer than three leave elms[2] null, so int.Parse throws.
	/// </summary>
	private int BCXFactorParse(string data,int length){//37000;B;10;0000;*15;true;0000;*15;
		string[] elms=new string[length];
		int sayac=1;//10 faktor(default)
		int i=0;
		string eles=string.Empty;
		for(int yi=0;yi<data.Length;yi++){
			if(!data.Substring(yi,1).Equals(";")){
				eles += data.Substring(yi,1);
			}else{
				elms[i]=eles;
				eles=string.Empty;
				i++;
			}
		}
		sayac=int.Parse(elms[2]);
		return sayac;
	}

	public void BCSetSpRate(float rate){
		// Scales the current speed, truncating: 480 at 0.9 gives 432. osp is kept, so later
		// restores undo the change.
		this.speed=(int)(this.speed*rate);
	}

	public void DailyGoalCompleted(){
		scenem.SendMessage("OneGoalCompleted");
	}

	public void GamePaused(){
		speed=0;
		sceneid=0;
		runmanager.Find("runner").SendMessage("GamePaused");
		hchild.GetComponent<Animator>().enabled=false;
		vchild.GetComponent<Animator>().enabled=false;
	}
	
	public void GameNoPaused(){
		// Resume takes the base speed, not the speed at the pause, so any slowdown in progress is
		// dropped.
		speed=osp;
		sceneid=1;
		runmanager.Find("runner").SendMessage("GameNoPaused");
		hchild.GetComponent<Animator>().enabled=true;
		vchild.GetComponent<Animator>().enabled=true;
	}

	public void TakePauseData(){//pausedgame.cs den tetikleniyor
		runmanager.Find("runner").SendMessage("SendPauseData");
	}

	public void BCPausedValues(int[] vls){
		vls[1]=this.disz;
		// Index 4 also gets the distance, but only for a distance mission and only if the array is
		// long enough.
		if(mistype==0 && vls.Length>=5){
			vls[4]=this.disz;
		}
		scenem.SendMessage("BCPausedValues",vls);
	}

	//level in coklu gorev limitlerini belirlemek icin kullalanilir
	private void SetDailyGoalLimits(){
		// The record is read as 15 fields in groups of five, one group per goal: field 1 of a
		// group is the limit and field 4 the type, so goal 1 uses fields 6 and 9. A missing field
		// is null and int.Parse throws.
		string btsn = PlayerPrefs.GetString ("willsave");
		string[] chrdset = StringArrayParse(btsn,15);
		dglimits = new int[3];
		dgtypes = new int[dglimits.Length];
		int tsya=0;
		dgCheckin = new int[2];
		for(int i=0; i < chrdset.Length; i++){
			if(i%5==1){
				dglimits[tsya]=int.Parse(chrdset[i]);
			}else if(i%5==4){
				dgtypes[tsya]=int.Parse(chrdset[i]);
				tsya++;
			}
		}
		int[] dgtak = DGTakenControll();
		// Among goals of type 2 the last one decides: already taken gives 2, open gives 1, and
		// with none dgCheckin[0] stays 0.
		for(int i=0;i < dgtypes.Length;i++){
			if(dgtypes[i]==2){
				if(dgtak[i]!=0){
					dgCheckin[0]=2;
				}else{
					dgCheckin[0]=1;
				}
			}
		}
		OldDGData();
	}

	/// <summary>
	/// Reads the taken flag of each of the three goals; a missing value is read as three zeros.
	/// </summary>
	private int[] DGTakenControll(){
		string daos = PlayerPrefs.GetString ("dgtaken");//0;0;0;
		if(daos==null || daos.Equals(string.Empty)){
			daos="0;0;0;";
		}
		return ArrayParse(daos,3);
	}

	private void OldDGData(){
		this.dgolds=new int[3];
		string dygol = PlayerPrefs.GetString ("dgveri");//0;0;0;
		if(dygol==null || dygol.Equals(string.Empty)){
			dygol="0;0;0;";
		}
		dgolds = ArrayParse(dygol,3);
	}

	private void DailyGoalControll(int disz){
		int dgid;
		for(int i=0;i < dgtypes.Length;i++){
			dgid = dgtypes[i];
			// Progress adds the stored value dgolds[1] to this run's distance, so with a limit of
			// 5000 and 3000 stored, the goal fires at 2000. Setting 2 makes it fire only once.
			if(dgid==2 && dgCheckin[0]==1 && (disz + dgolds[1]) >= dglimits[i]){
				dgCheckin[0]=2;
				DGCompletedForThis(i);
			}
		}
	}//coklu gorevlerdekii son mesafe kosus gorevi icin olmalı

	private void DGCompletedForThis(int id){//id is tur of dailygoal
		string daos = PlayerPrefs.GetString ("dgtaken");//0;0;0;
		if(daos==null || daos.Equals(string.Empty)){
			daos="0;0;0;";
		}
		int[] tksz=ArrayParse(daos,3);
		// Marks only this goal and writes the three flags back; id 2 turns 0;0;0; into 0;0;1;.
		tksz[id]=1;
		daos=tksz[0]+";"+tksz[1]+";"+tksz[2]+";";
		PlayerPrefs.SetString("dgtaken",daos);
		DailyGoalCompleted();
	}
	
	private int[] ArrayParse(string data,int length){//37000;B;10;0000;*15;true;0000;*15;
		int[] elms=new int[length];
		int i=0;
		string eles=string.Empty;
		for(int yi=0;yi<data.Length;yi++){
			if(!data.Substring(yi,1).Equals(";")){
				eles += data.Substring(yi,1);
			}else{
				// An empty field, as between two semicolons in a row, makes int.Parse throw, and
				// more than length fields overflow the array.
				elms[i]=int.Parse(eles);
				eles=string.Empty;
				i++;
			}
		}
		return elms;
	}

	private string[] StringArrayParse(string data,int length){//37000;B;10;0000;*15;true;0000;*15;
		string[] elms=new string[length];
		int i=0;
		string eles=string.Empty;
		for(int yi=0;yi<data.Length;yi++){
			if(!data.Substring(yi,1).Equals(";")){
				eles += data.Substring(yi,1);
			}else{
				elms[i]=eles;
				eles=string.Empty;
				i++;
			}
		}
		return elms;
	}

	private void LookMission(){
		mistype = -1;
		mislimit = 0;
		string valar = PlayerPrefs.GetString ("curmission");//0;0;0;
		// GetString gives an empty string for a missing key, so with no mission mistype stays -1
		// and Update skips the mission bar.
		if(!valar.Equals(string.Empty)){
			string[] data = StringArrayParse(valar,3);
			int tgla = int.Parse(data[2]);
			if(tgla==0){//bu tip, mesafe totali gosterir, kosuda, gosterilir, normalde suekilde calismamaliydi,
				mistype=tgla;
				mislimit=int.Parse(data[1]);
				mismask=distxt.transform.root.Find("ingame").Find("fordis").Find("green").gameObject.GetComponent<Image>();
			}
		}
		
		SetDailyGoalLimits();
	}
	
	private void MissionCheck(int disz){
		if(disz==0){
			return;
		}
		// Image clamps fillAmount to 0..1, so the ball stops at 234. Example: a limit of 2000 at
		// distance 500 gives 0.25 and x 58.
		mismask.fillAmount=(float)disz/(float)mislimit;
		int posirq=(int)(mismask.fillAmount*234f);
		mismask.transform.Find("ball").GetComponent<RectTransform>().anchoredPosition = new Vector2(posirq,0);
		if(disz >= mislimit){
			// Clearing mistype stops later checks, status 3 ends input, and Relax slows the
			// runner.
			mistype=-1;
			gamestatus=3;
			runmanager.Find("runner").SendMessage("MissionCompleted");
			StartCoroutine(Relax());
		}
	}
	
	public void OtherMissChecked(){
		gamestatus=3;
		runmanager.Find("runner").SendMessage("MissionCompleted");
		StartCoroutine(Relax());
	}

	/// <summary>
	/// Steps speed down every 0.2 seconds and stops at 16, not 0; osp is left as it was.
	/// </summary>
	private IEnumerator Relax() {
		this.speed=128;
		yield return new WaitForSeconds (0.2f);
		this.speed=96;
		yield return new WaitForSeconds (0.2f);
		this.speed=64;
		yield return new WaitForSeconds (0.2f);
		this.speed=32;
		yield return new WaitForSeconds (0.2f);
		this.speed=16;
	}

	IEnumerator SpicifyJump(){
		// Lowers speed by a twelfth four times and raises it back, 0.05 seconds apart, then sets
		// the saved value: 480 steps by 40 down to 320 and back. The last line also overwrites any
		// change made in the meantime.
		int rsp=speed;
		int rate=speed/12;
		this.speed-= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed-= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed-= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed-= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed+= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed+= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed+= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed+= rate;
		yield return new WaitForSeconds (0.05f);
		this.speed=rsp;
	}

	public void BCNoAnyThing(){
		gamestatus=3;
		vchild.GetComponent<Animator>().Play("falling");
		runmanager.Find("runner").SendMessage("BCInLiquid");
		StartCoroutine(CaNoAny());
	}

	IEnumerator CaNoAny(){
		runmanager.Find("runner").SendMessage("BCFallLiquid");
		// Slows from 8 to 0 over 0.3 seconds; in status 3 a zero speed does not start a new
		// sector.
		this.speed=8;
		yield return new WaitForSeconds (0.1f);
		this.speed=4;
		yield return new WaitForSeconds (0.1f);
		this.speed=2;
		yield return new WaitForSeconds (0.1f);
		this.speed=0;
	}

	public void EnterOfHele(){//hele animasyonundayken
		gamestatus=6;
		runmanager.Find("runner").SendMessage("EnterOfCabin");
	}
	
	public void HeleStopped(){//hele animsyonu bitince #disable
		// Detaches from the parent and resets the scale, then resumes normal run at the base
		// speed.
		transform.parent=null;
		this.speed=osp;
		hchild.GetComponent<Animator>().enabled=true;
		transform.localScale=new Vector3(1,1,1);
		runmanager.Find("runner").SendMessage("ExitOfCabin");
		gamestatus=1;
	}

	public void HNextStep(){
		scenem.SendMessage("BCOnDown");
	}

	public void HNextAfterHupper(){//sahnenin fizik adimlari
		scenem.SendMessage("HNextAfterHupper");
		// shwice counts calls: the first three go to sectors 3, 5 and 7, and later calls change
		// only the count.
		switch(shwice){
		case 0:
			BCSCS(3);
			break;
		case 1:
			BCSCS(5);
			break;
		case 2:
			BCSCS(7);
			break;
		}
		shwice++;
	}

	private void BCFrontOfHele(){
		gamestatus=3;
		hchild.SendMessage("BCHorMiddle");
	}

	/// <summary>
	/// Each step takes off a quarter of the current speed, so after five steps about 24% is left.
	/// For example 640 ends at 153.
	/// </summary>
	public IEnumerator HeleSpeed(){
		runmanager.Find("runner").SendMessage("Slowedly");
		this.speed-=(this.speed/4);
		yield return new WaitForSeconds (0.5f);
		this.speed-=(this.speed/4);
		yield return new WaitForSeconds (0.5f);
		this.speed-=(this.speed/4);
		yield return new WaitForSeconds (0.5f);
		this.speed-=(this.speed/4);
		yield return new WaitForSeconds (0.5f);
		this.speed-=(this.speed/4);
	}

	public void BCCheckStatus(){//callback of eglide
		if(gamestatus!=1){
			gamestatus=1;
		}
	}

	public Transform scenem;
	public Text distxt;
	
	//bu bolumden itibaren, klasik kosu icin, aspirin kullanimi var
	
	public static int objtyp=8; //1 veya 8
	//sector 0 basta, mesafe controlune baglı(bakilacak)
	public static float aspirin=1;//demoda degisecek, premiumda degismeyecek, dhManager scriptine gonderiliyor,
	private int sector;
	private int suwice;
	private int shwice;
	private int gspd;
	public void ClearArefs(){
		scenem.SendMessage("ClearArefs");
	}

	public void BCSCS(int si){

		// A negative argument advances one sector; any other value selects that sector directly.
		if(si < 0){
			this.sector++;
		}else{
			this.sector=si;
		}

		// Speeds rise from 480 to 680 and aspirin from 1 to 1.4; a sector above 8 matches no case
		// and keeps the current speed.
		switch (this.sector) {
		case 0:
			this.speed=480;
			BCTouchManager.aspirin=1;
			aspirintime=Mathf.RoundToInt(Time.timeSinceLevelLoad) + 32;
			break;
		case 1:
			this.speed=510;
			BCTouchManager.aspirin=1;
			aspirintime=Mathf.RoundToInt(Time.timeSinceLevelLoad) + 32;
			break;
		case 2:
			this.speed=540;
			BCTouchManager.aspirin=1.1f;
			break;
		case 3:
			this.speed=560;
			BCTouchManager.aspirin=1.1f;
			break;
		case 4:
			this.speed=590;
			BCTouchManager.aspirin=1.2f;
			break;
		case 5:
			this.speed=610;
			BCTouchManager.aspirin=1.2f;
			break;
		case 6:
			this.speed=630;
			BCTouchManager.aspirin=1.3f;
			break;
		case 7:
			this.speed=640;
			BCTouchManager.aspirin=1.3f;
			break;
		case 8:
			this.speed=680;
			BCTouchManager.aspirin=1.4f;
			break;
		}
		// The base speed follows this call every time, and then the runner is told to read the new
		// aspirin value.
		this.osp=this.speed;
		runmanager.Find("runner").SendMessage("SetAspirin");
	}

	public void EnteringBlurArea(){
		if(this.sector==0){
		}
	}

	public void RunFrontEfn(){
		gamestatus=1;
	}
	
	public void BCSetGravityTurorial(){
		runmanager.Find("runner").SendMessage("TuSlower");
		StartCoroutine(ASlower());
	}

	public void EndGravityTurorial(){
		runmanager.SendMessage("BCOpenMove");
		runmanager.Find("runner").SendMessage("BCTurnHard");
		sceneid=1;
		// Flight resumes at 400 after ASlower has brought gspd to 0.
		gspd=400;
	}
	
	public void GravitutyCheckLevel(){
		scenem.SendMessage("GravitutyCheckLevel");
	}
	
	public void GravitutyHok(){
		scenem.SendMessage("GravitutyHok");
	}
	
	public void GravitutyVok(){
		scenem.SendMessage("GravitutyVok");
	}
	
	IEnumerator ASlower(){
		// Slows flight from 360 to 0 over 0.4 seconds, then halts Update for the tutorial.
		gspd=360;
		yield return new WaitForSeconds (0.05f);
		gspd=320;
		yield return new WaitForSeconds (0.05f);
		gspd=256;
		yield return new WaitForSeconds (0.05f);
		gspd=192;
		yield return new WaitForSeconds (0.05f);
		gspd=128;
		yield return new WaitForSeconds (0.05f);
		gspd=96;
		yield return new WaitForSeconds (0.05f);
		gspd=64;
		yield return new WaitForSeconds (0.05f);
		gspd=32;
		yield return new WaitForSeconds (0.05f);
		gspd=0;
		scenem.SendMessage("ShowGravityTurorial");
		runmanager.SendMessage("SetGravityTutorail");
		sceneid=0;
	}
	
	public void CheckedGraZoTu(){
		runmanager.SendMessage("CheckedGraZoTu");
	}

	public void CheckedGraZoVer(){
		runmanager.SendMessage("CheckedGraZoVer");
	}

	public void AfterDiffRun(){
		this.sceneid=1;
		BCSCS(0);
		this.gamestatus=1;
	}
}
