/*
 * Shows an end-of-round results panel as a game score, a failed mission or a completed mission,
 * chosen by this GameObject's name. Start localizes the labels, shows the current mission from
 * PlayerPrefs, poses the runner model under this panel and sets the sound volume. When BCSetValues
 * receives the round's values, it stores them in infos and adds parts of them to the saved daily
 * goals, the high score, a running count and an active event's total. It then counts up the txt
 * labels one at a time. Update steps each count every second frame, and LittleWait moves on to the
 * next label until all are done and "downbs" plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BCFailedScene : MonoBehaviour {
	/// <summary>
	/// Receives SendMessage calls: BCSendFValues from BCShowData, and BCHome when Backspace or
	/// Escape is pressed.
	/// </summary>
	public Transform manager;
	/// <summary>
	/// Its Animator plays the "downbs" state once BCSetRate runs past the last label.
	/// </summary>
	public Transform down;
	/// <summary>
	/// Labels counted up in index order, one per infos entry of the same index. The parents of
	/// txt[0] and txt[1] must carry an AudioSource, because Start sets its volume and BCSetRate
	/// plays it.
	/// </summary>
	public Text[] txt;
	public AudioSource couef;
	/// <summary>
	/// Character model taken over for display: BCRunnerLocate reparents it under this panel's
	/// "char" child and strips its movement components.
	/// </summary>
	public Transform runner;
	/// <summary>
	/// Shows the mission name from field 0 of "curmission". Its parent must have a "ring/head"
	/// Image for the mission picture.
	/// </summary>
	public Text mtxt;

	/// <summary>
	/// Amount added to current on each counting step; BCSetRate picks it from the target value.
	/// </summary>
	int rate;
	int current;
	int final;
	/// <summary>
	/// Values array from BCSetValues. Indices 0, 1 and 3 feed the saved totals, and every index
	/// below txt.Length is counted onto the label with that index.
	/// </summary>
	int[] infos;
	/// <summary>
	/// Index of the label and infos entry being counted now.
	/// </summary>
	int iid;
	int status;	//0:Still ; 1:Count; -1:end;
	int txtcnt;
	/// <summary>
	/// Frame counter that only advances while status is 1. Its parity makes counting step on every
	/// second frame.
	/// </summary>
	int time;

	// Use this for initialization
	void Start () {
		// Caches the label count. BCSetRate compares the index against it before it sets status to
		// 1.
		txtcnt = txt.Length;
		// Posing the runner and filling the texts happen here, before any values arrive.
		// BCShowData later brings the runner's local position back to zero.
		BCRunnerLocate();
		WhichMode();
		// "sfxvol" is read as a 0..1 float and truncated to a whole percent, then scaled to 40%.
		// For example, 0.756 gives vol 75, and 0.4*75/100 gives a volume of 0.3. A missing key
		// reads as 0 and mutes both sounds.
		int vol = (int)(PlayerPrefs.GetFloat("sfxvol")*100);
		txt[0].transform.parent.audio.volume = (0.4f*vol)/100;
		txt[1].transform.parent.audio.volume = (0.4f*vol)/100;
	}

	public void WhichMode(){
		// Fills the static labels for the panel variant first. The mission block below only runs
		// when a mission is stored.
		SetLisan();
		// A stored mission is a string of three ';'-terminated fields. An empty string means no
		// mission, and mtxt and the image are left as they are.
		string misg = PlayerPrefs.GetString("curmission");
		if(!misg.Equals(string.Empty)){
			string[] misbd = BCDataParse(misg, 3);
			mtxt.text = misbd[0];
			// Field 2 must be an integer, or int.Parse throws. It picks the sprite at Resources
			// path "misimage/<id>". If no sprite is found, Load returns null and the Image is left
			// without a sprite. Field 1 is not used here.
			int id = int.Parse(misbd[2]);
			mtxt.transform.parent.Find("ring").Find("head").GetComponent<Image>().sprite = (Sprite)Resources.Load("misimage/"+id,typeof(Sprite));
		}
	}

	public void BCShowData(){
		// Brings the runner back to the centre of its "char" parent. This replaces the offset that
		// BCSetChaAngle gave characters 2, 3, 5, 6 and others.
		runner.localPosition = new Vector3(0f,0f,0f);
		// SendMessage calls the named method on the manager's components. BCSetValues is the
		// method here that takes a values array and starts the display.
		manager.SendMessage("BCSendFValues");
	}

	/// <summary>
	/// The order matters. infos must be set before SetDailyGoals and BCSetRate read it, and
	/// BCSetRate(0) starts the chain that counts every label. values needs at least four entries,
	/// because indices 0, 1 and 3 are read.
	/// </summary>
	public void BCSetValues(int[] values){
		infos = values;
		SetDailyGoals();
		BCSetRate(0);
		// Adds infos[0] to the stored "isocnt" total. A missing key reads as 0.
		int cou = PlayerPrefs.GetInt("isocnt")+values[0]; //Save isro counts;
		PlayerPrefs.SetInt("isocnt",cou);
		// The event total is only updated while BCHome's letstoevent names an event, meaning it is
		// greater than zero.
		if(BCHomeArea.letstoevent > 0) SaveEventValues();
	}

	/// <summary>
	/// An event record is a 19-character prefix followed by a running number and a trailing ';'.
	/// The prefix is kept unchanged, and only the number is rewritten.
	/// </summary>
	void SaveEventValues(){
		string saving = PlayerPrefs.GetString("event"+BCHomeArea.letstoevent);
		int already = 0;
		// A record of 19 characters or fewer has no number yet, so counting starts from 0. A
		// longer record has its number parsed from position 19 up to, but not including, the last
		// character. For example, a 22-character record whose last three characters are "42;"
		// gives already = 42.
		if(saving != null && saving.Length > 19){
			already = int.Parse(saving.Substring(19,saving.Length-20));
		}
		// Each event adds a different value: event 1 adds infos[3], event 2 adds infos[0], and
		// event 3 adds infos[1]. Any other id adds nothing, but the record is still rewritten.
		switch(BCHomeArea.letstoevent){
		case 1:	//Ranning Game
			already += infos[3];
			break;
		case 2:	//Platform Game
			already += infos[0];
			break;
		case 3: //Stone Throw
			already += infos[1];
			break;
		}
		// For example, already 42 plus infos[3] of 15 gives the prefix followed by "57;".
		saving = saving.Substring(0,19)+already+";";
		PlayerPrefs.SetString("event"+BCHomeArea.letstoevent, saving);
	}

	/// <summary>
	/// "dgveri" holds three ';'-terminated running totals. They are, in order, infos[0], infos[1]
	/// and infos[3] added up across rounds. For example, "5;300;1200;" with infos {2,150,x,400}
	/// becomes "7;450;1600;".
	/// </summary>
	void SetDailyGoals(){
		string goals = PlayerPrefs.GetString("dgveri"); 
		if(goals == null || goals.Equals(string.Empty)){
			// A missing or empty record starts from three zero fields, so BCDataParse fills all
			// three slots.
			goals = "0;0;0;";
		}
		string[] gd = BCDataParse(goals,3);
		int cgoal = int.Parse(gd[0]);
		cgoal += infos[0];
		int bgoal = int.Parse(gd[1]);
		bgoal += infos[1];
		int distgl = int.Parse(gd[2]);
		distgl += infos[3];
		goals = cgoal+";"+bgoal+";"+distgl+";";
		PlayerPrefs.SetString("dgveri", goals);
		// The high score is checked here, so it is saved along with the goals each time
		// BCSetValues runs.
		BCSaveHighScore();
	}

	void BCSaveHighScore(){
		int cscore = infos[1]; //Get scene score
		int ch = PlayerPrefs.GetInt("highest");
		// Only a strictly higher score replaces the stored one. A missing "highest" reads as 0, so
		// the first positive score is saved.
		if(cscore>ch){
			PlayerPrefs.SetInt("highest",cscore);
		}
	}
 
	/// <summary>
	/// Starts counting label id up to infos[id], or ends the sequence when id is past the last
	/// label. It is called with 0 from BCSetValues and with iid+1 from LittleWait.
	/// </summary>
	void BCSetRate(int id){
		// After the last label, status -1 stops Update from counting and the "down" panel plays
		// its "downbs" animation.
		if(id >= txt.Length){
			status = -1; //End
			down.gameObject.GetComponent<Animator>().Play("downbs");
			return;
		}
		int fin = infos[id];
		// The step grows with the target, so large values take a similar number of steps. For
		// example, 200 gives rate 12 (200/16), which reaches 200 in 17 steps. 100 gives rate 8 (13
		// steps), 12 gives rate 2, and 5 gives rate 1.
		if(fin>128){
			rate = fin/16;
		}else if(fin>16){
			rate = 8;
		}else if(fin>8){
			rate = 2;
		}else{
			rate = 1;
		}
		// Counting always starts from zero for each label.
		current = 0;
		final = fin;
		iid = id;
		// Only the first two labels play a sound when their count starts.
		if(iid == 0 || iid == 1){
			txt[iid].transform.parent.audio.Play();
		}
		if(iid < txtcnt){
			status = 1;
		}
	}

	void Update () {	
		// status 1 means a label is counting. status 0, while LittleWait is pending, and status -1
		// skip straight to the key check.
		if(status == 1){
			time++;
			if(time%2==0){
				// For example, final 20 with rate 8 shows 8, then 16. The next step reaches 24,
				// which is at least 20, so the label shows exactly 20. A target of 0 finishes on
				// the first step and shows 0.
				if(current <= final){
					current+=rate;
					if(current>=final){
						// Setting status to 0 first stops further steps during the 0.2 second
						// wait. Otherwise the same label would keep adding rate.
						status = 0;
						//Poof shines;
						if(txt[iid].transform.FindChild("poof")!=null)
							txt[iid].transform.FindChild("poof").gameObject.SetActive(true);
						txt[iid].text = string.Empty+final;
						StartCoroutine(LittleWait());
						// Leaves Update early, so the back keys are not checked on the frame a
						// count finishes.
						return;
					}else{
						txt[iid].text = string.Empty+current;
					}
				}
			}
		}
		
		// The back keys send BCHome at any status, including while counting is still running.
		if(Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
		{
			manager.SendMessage("BCHome");
		}
	}
 
	/// <summary>
	/// The 0.2 second gap separates the end of one label's count from the start of the next.
	/// </summary>
	IEnumerator LittleWait(){
		yield return new WaitForSeconds(0.2f);
		BCSetRate(iid+1);
	}

	void BCRunnerLocate(){
		// Disables the Animator on the root's "hver" child, so it stops moving the scene while the
		// runner is shown here.
		runner.root.Find ("hver").gameObject.GetComponent<Animator>().enabled = false;
		// The runner becomes a child of this panel's "char" object, so the local position,
		// rotation and scale below are relative to it.
		runner.parent = transform.Find("char").transform;
		// Position is zeroed before BCSetChaAngle, which may then set a per-character offset.
		runner.localPosition = new Vector3(0f,0f,0f);
		BCSetChaAngle();
		runner.localScale = new Vector3(10f,10f,10f);
		runner.Find("runner").transform.localPosition = new Vector3(0f,0f,0f);
		// Plays the "wiff" state at normal speed on the inner "runner" model, which is reset to
		// its parent's origin.
		runner.Find("runner").gameObject.GetComponent<Animator>().Play("wiff");
		runner.Find("runner").gameObject.GetComponent<Animator>().speed = 1f;
		runner.Find("runner").SendMessage("BCEnableWeapons");
		// Removes the movement and animation components by type name, so they no longer drive the
		// runner on this panel.
		Destroy(runner.gameObject.GetComponent("BCNoGravityMoves"));
		Destroy(runner.Find ("runner").gameObject.GetComponent("BCCharacterAnims"));
	}

	/// <summary>
	/// Poses the runner and its "light" child for the character id in "curcarId". Rotations are
	/// reset to identity first, so each case sets absolute values.
	/// </summary>
	void BCSetChaAngle(){
		int ch = PlayerPrefs.GetInt("curcarId");
		runner.localRotation = Quaternion.identity;
		Transform myl = runner.Find ("light").transform;
		myl.localRotation = Quaternion.identity;
		myl.light.intensity = 0.3f;
		// Cases 1 and 4 only rotate and keep the zero position set by BCRunnerLocate. Cases 2 and
		// 3 raise the model by 4 and 8. Cases 5, 6 and the default, which covers 0 and unknown
		// ids, shift it by -4 on x.
		switch(ch){
		case 1:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,215f,0f));
			myl.localRotation = Quaternion.Euler(new Vector3(30f,285f,0f));
			break;
		case 4:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,180f,0f));
			myl.localRotation = Quaternion.Euler(new Vector3(30f,300f,0f));
			break;
		case 2:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,210f,0f));
			runner.localPosition = new Vector3(0f,4f,0f);
			myl.localRotation = Quaternion.Euler(new Vector3(30f,330f,0f));
			break;
		case 3:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,210f,0f));
			runner.localPosition = new Vector3(0f,8f,0f);
			myl.localRotation = Quaternion.Euler(new Vector3(30f,30f,0f));
			break;
		case 5: case 6:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,205f,0f));
			runner.localPosition = new Vector3(-4f,0f,0f);
			myl.localRotation = Quaternion.Euler(new Vector3(30f,280f,0f));
			break;
		default:
			runner.localRotation = Quaternion.Euler(new Vector3(0f,225f,0f));
			runner.localPosition = new Vector3(-4f,0f,0f);
			myl.localRotation = Quaternion.Euler(new Vector3(30f,250f,0f));

			break;
		}
	}

	/// <summary>
	/// Splits data on ';' into an array of size length. For example, "3;120;45;" gives
	/// {"3","120","45"}. Text after the last ';' is dropped. With fewer separators than length, the
	/// remaining slots stay null, and int.Parse then throws. More separators than length overflow
	/// the array.
	/// </summary>
	string[] BCDataParse(string data, int length) {
		string[] parseData = new string[length];
		int count = 0;
		string temp = string.Empty;
		for(int i=0; i<data.Length; i++){
			// Reads one character at a time. Characters are added to temp until a ';' closes the
			// field and stores it.
			if(!data.Substring(i,1).Equals(";")){
				temp += data.Substring(i,1);
			}else{
				parseData[count] = temp;
				temp = string.Empty;
				count ++;
			}
		}
		return parseData;
	}

	/// <summary>
	/// Picks the label set from this GameObject's name. "MissionFailed" and "MissionCom" get
	/// mission texts, and any other name gets the game-score texts.
	/// </summary>
	void SetLisan(){
		if(name.Equals("MissionFailed")){
			SetMFLisan();	
		}else if(name.Equals("MissionCom")){
			SetMCLisan();	
		}else{
			SetGSLisan();
		}
	}

	/// <summary>
	/// Writes five labels for the language in "lisanid". A missing key reads as 0 and falls to the
	/// default case, as does any unlisted id. The child paths under "Fronts" must exist, or Find
	/// returns null and the chain throws. This variant writes "mid/face/cnnt" where the mission
	/// variants write "mid/miss/brm".
	/// </summary>
	void SetGSLisan(){
		int lang = PlayerPrefs.GetInt("lisanid");
		switch (lang) {
		case 5://Portuguese
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "PLACAR";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Conectar";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Placar";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Costas";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Repetir";
			break;
		case 4: //Spanish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "PUNTUACIÓN";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Conectar";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Puntuación";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Espalda";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Repetición";
			break;
		case 8: //Turkish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "SKOR";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Bağlan";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Çık";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Oyna";
			break;
		case 3: //Italian
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "PUNTEGGIO";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Collega";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Punteggio";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Uscita";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Comincia";
			break;
		case 9:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "SCORE";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Connect";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Thudanguka";
			break;
		case 6: //Hindi
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "स्कोर";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "जुडिये";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "स्कोर"; 
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "पीछे";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "प्रारंभ";
			break;
		case 7: //Indonezce
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "SKOR";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Menghubungkan";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Bermain";
			break;
		case 2: //French
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "SCORE";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Connecte";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Sortie";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Rejouer";
			break;
		case 10://Arabic
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "أحرز هدفاً";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "ربط";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "أحرز هدفاً";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "الى الخلف";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "إعادة";
			break;
		case 1: //Alman
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "ERGEBNIS";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Verbinden";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Ergebnis";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Hauptmenü";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Wiederholen";
			break;
		default:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "GAME SCORE";
			transform.Find("Fronts").Find("mid").Find ("face").Find ("cnnt").GetComponent<Text>().text = "Connect";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Home";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Replay";
			break;

		}
	}

	/// <summary>
	/// Same language switch and "Fronts" child paths as SetMCLisan, with the failure texts. The
	/// replay button keeps its replay wording.
	/// </summary>
	void SetMFLisan(){
		int lang = PlayerPrefs.GetInt("lisanid");
		switch (lang) {
		case 5://Portuguese
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "A MISSÁO FALHAU!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "SEM SUCESSO";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Placar";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Costas";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Repetir";
			break;
		case 4: //Spanish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "MISIÓN FALLIDA!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "FRACASADO";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Puntuación";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Espalda";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Repetición";
			break;
		case 8: //Turkish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "TAMAMLANAMADI!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "BAŞARISIZ";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Çık";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Oyna";
			break;
		case 3: //Italian
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "MISSIONE FALLITA!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "FALLITO";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Punteggio";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Uscita";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Comincia";
			break;
		case 9:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "PARAJAYAPPETTU!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "PARAJAYAPPETTU";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Thudanguka";
			break;
		case 6: //Hindi
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "विफल!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "असफल";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "स्कोर"; 
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "पीछे";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "प्रारंभ";
			break;
		case 7: //Indonezce
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "GAGAL!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "TIDAK SUKSES";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Bermain";
			break;
		case 2: //French
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "Mission Échouée!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "ÉCHOUÉ";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Sortie";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Rejouer";
			break;
		case 10: //Arabic
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "!فشل";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "غير ناجح";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "أحرز هدفاً";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "الى الخلف";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "إعادة";
			break;
		case 1: //Alman
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "GESCHEITERT!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "ERFOLGLOS";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Ergebnis";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Hauptmenü";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Wiederholen";
			break;
		default:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "FAILED !";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "UNSUCCESSFUL";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Home";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Replay";
			break;
		}
	}

	/// <summary>
	/// Same paths as SetMFLisan. The "replay" button's label is set to a next-mission wording in
	/// every language here.
	/// </summary>
	void SetMCLisan(){
		int lang = PlayerPrefs.GetInt("lisanid");
		switch (lang) {
		case 5://Portuguese
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "PARABÉNS!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "COM SUCESSO";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Placar";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Costas";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Próximo";
			break;
		case 4: //Spanish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "FELICITACIONES!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "EXITOSO";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Puntuación";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Espalda";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Próximo";
			break;
		case 8: //Turkish
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "TEBRİKLER!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "BAŞARILI";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Çık";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Sonraki";
			break;
		case 3: //Italian
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "COMPLIMENTI!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "RIUSCITA";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Punteggio";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Uscita";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Prossimo";
			break;
		case 9:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "ANUMODHANANGAL!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "VIJAYICHU";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Aduthathu";
			break;
		case 6: //Hindi 
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "बधाई हो!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "सफल";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "स्कोर"; 
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "पीछे";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "आगे";
			break;
		case 7: //Indonezce
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "SELAMAT!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "SUKSES";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Skor";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Keluar";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Berikutnya";
			break;
		case 2: //French
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "FÉLICITATIONS!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "RÉUSSI";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Sortie";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Prochain";
			break;
		case 10: //Arabic
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "تهانينا!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "ناجح";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "أحرز هدفاً";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "الى الخلف";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "التالى";
			break;
		case 1: //Alman
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "GLÜCKWUNSCH!";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "ERFOLGREICH";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Ergebnis";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Hauptmenü";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Nächster";
			break;
		default:
			transform.Find("Fronts").Find("gm").GetComponent<Text>().text = "CONGRULATIONS";
			transform.Find("Fronts").Find("mid").Find ("miss").Find ("brm").GetComponent<Text>().text = "SUCCESSFUL";
			transform.Find("Fronts").Find("mid").Find ("score").Find ("score").GetComponent<Text>().text = "Score";
			transform.Find("Fronts").Find("down").Find ("home").Find ("imge").Find ("txt").GetComponent<Text>().text = "Home";
			transform.Find("Fronts").Find("down").Find ("replay").Find ("rimge").Find ("txt").GetComponent<Text>().text = "Next";
			break;
		}
	}
}
