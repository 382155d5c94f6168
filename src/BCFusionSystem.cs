/*
 * Runs a carousel of seven playable characters: it shows one at a time, lets the player buy or
 * select the shown one, and applies power cards that raise its score multiplier. SetDefaultScene
 * starts everything. SetLisan fills the localized labels and costxt, then BCSetAssests resets the
 * carousel, loads all seven records from PlayerPrefs and shows the first. Each record is an
 * eight-field ';'-terminated string parsed into curalldata, and curcardata references the shown
 * entry, so edits made through it reach BCSaveData. Moving is split in two steps: BCGol or BCGor
 * stages the neighbour, then BCCamel or BCCamer changes charId and refreshes the whole panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BCFusionSystem : MonoBehaviour {

	public AudioSource woosh;
	
	public Light[] lights;
	
	public RectTransform[] arrows;
	
	public Text[] elements;
	
	public RectTransform owncard;
	public RectTransform tutocard;
	/// <summary>
	/// Index of the character shown in the carousel, kept in 0..6 by the guards in the navigation
	/// methods.
	/// </summary>
	private int charId;
	/// <summary>
	/// Index of the character currently in use, read from "curcarId" (0 when the key is missing)
	/// and updated by BCSetMainroot.
	/// </summary>
	private int curchar;
	
	public RectTransform price;
	public Transform mainroot;
	
	public Transform fbupper;
	public Transform narea;
	public Transform weapngs;
	
	/// <summary>
	/// Same array object as curalldata[charId], not a copy. Writes to it therefore also change
	/// curalldata. Fields: 0 name, 1 cost, 2 multiplier, 3..6 card counts for fusion types 1..4, 7
	/// owned flag.
	/// </summary>
	private string[] curcardata;
	private string[][] curalldata;
	
	/// <summary>
	/// Set to 1 after the first right move, so CharRight is logged at most once per component
	/// lifetime.
	/// </summary>
	private int sendlog;
	/// <summary>
	/// Index of the weapon object currently shown, so BCShowWeapons can hide it before showing the
	/// next one.
	/// </summary>
	private int theopen;
	
	/// <summary>
	/// Localized button texts set by SetLisan: [0] marks the character in use, [1] marks an owned
	/// character that can be selected.
	/// </summary>
	private string[] costxt;
	
	/// <summary>
	/// Resets the carousel to its first character: it hides the direct children named 1 to 6, shows
	/// "0" and restarts the "war" animator state.
	/// </summary>
	public void OutDoor() {
		foreach (Transform child in transform) {
			if(child.name.Equals("1") || child.name.Equals("2") || child.name.Equals("3") || child.name.Equals("4") || child.name.Equals("5") || child.name.Equals("6")) {
				if(child.gameObject.activeSelf) {
					child.gameObject.SetActive(false);
				}
			}
		}
		
		transform.Find("0").gameObject.SetActive(true);
		GetComponent<Animator>().Play("war");
	}
	
	public void SetDefaultScene() {
		SetLisan();
	}
	
	/// <summary>
	/// Must run after SetLisan, because BCCharacterData reaches BCSetElements, which reads costxt.
	/// </summary>
	private void BCSetAssests() {
		OutDoor();
		
		charId = 0;
		
		curchar = PlayerPrefs.GetInt("curcarId");
		
		BCCharAllData();
		
		BCCharacterData(charId);
		
		SetCurName();
	}
	
	public void SetCurName() {
		if(curcardata == null) return;
		narea.Find("left").GetComponent<Text>().text = curcardata[0];
		narea.Find("right").GetComponent<Text>().text = curcardata[0];
	}
	
	public void BCCLeft() {
		// Moving left means going to the next character, so it stops at the last index, 6.
		if(charId >= 6) return;
		GetComponent<Animator>().SetTrigger("Gol");
		woosh.audio.Play();
	}
	
	public void BCCRight() {
		if(charId <= 0) return;
		GetComponent<Animator>().SetTrigger("Gor");
		woosh.audio.Play();
		
		if(sendlog != 1) {
			sendlog = 1;
			if(GoogleAnalytics.instance != null) {
				GoogleAnalytics.instance.LogScreen("CharRight");
			}
		}
	}
	
	public void BCGol() {
		if(charId >= 6) return;
		
		// Character objects are direct children named by their index, and only the current and
		// target ones are moved under the "left"/"right" holders. x and z are zeroed and y is kept
		// so they line up in the holder.
		Transform crob = transform.Find(charId + "");
		crob.parent = transform.Find("left").transform;
		crob.localPosition = new Vector3(0, crob.localPosition.y, 0);
		
		Transform nxob = transform.Find((charId + 1) + "");
		nxob.parent = transform.Find("right").transform;
		nxob.localPosition = new Vector3(0, nxob.localPosition.y, 0);
		nxob.gameObject.SetActive(true);
		
		// SendMessage requires some component on this GameObject to handle BCSetDefault.
		SendMessage("BCSetDefault");
		// Runs while charId still points at the old character, so the name label can read charId +
		// 1.
		BCSetNameAnims(0);
	}
	
	/// <summary>
	/// Second half of BCGol: it expects the current object under "left" and the next one under
	/// "right". It hides the old one, then lifts the new one out of "right" before charId is used
	/// to load its data.
	/// </summary>
	public void BCCamel() {
		if(charId >= 6) return;
		
		Transform prtob = transform.Find("left").transform.Find(charId + "");
		prtob.gameObject.SetActive(false);
		prtob.parent = transform.Find("left").transform.parent;
		prtob.localPosition = new Vector3(0, prtob.localPosition.y, 0);
		// Incremented only after the old object has been found by its name, which is the old
		// charId.
		charId++;
		
		Transform crob = transform.Find("right").transform.Find(charId + "");
		crob.parent = transform.Find("right").transform.parent;
		crob.localPosition = new Vector3(0, crob.localPosition.y, 0);
		
		BCCharacterData(charId);
	}
	
	public void BCGor() {
		if(charId <= 0) return;
		
		Transform crob = transform.Find(charId + "");
		crob.parent = transform.Find("right").transform;
		crob.localPosition = new Vector3(0, crob.localPosition.y, 0);
		
		Transform pvob = transform.Find((charId - 1) + "");
		pvob.parent = transform.Find("left").transform;
		pvob.localPosition = new Vector3(0, pvob.localPosition.y, 0);
		pvob.gameObject.SetActive(true);
		
		SendMessage("BCSetDefault");
		// Runs before BCCamer decrements charId, so the left label gets the previous character's
		// name.
		BCSetNameAnims(1);
	}
	
	/// <summary>
	/// Mirror of BCCamel for the previous character. It relies on BCGor having put the current
	/// object under "right" and the previous one under "left".
	/// </summary>
	public void BCCamer() {
		if(charId <= 0) return;
		
		Transform prtob = transform.Find("right").transform.Find(charId + "");
		prtob.gameObject.SetActive(false);
		prtob.parent = transform.Find("right").transform.parent;
		prtob.localPosition = new Vector3(0, prtob.localPosition.y, 0);
		charId--;
		
		Transform clob = transform.Find("left").transform.Find(charId + "");
		clob.parent = transform.Find("left").transform.parent;
		clob.localPosition = new Vector3(0, clob.localPosition.y, 0);
		
		BCCharacterData(charId);
	}
	
	public void BCCardGiving() {
		transform.Find("lightwall").particleSystem.Play();
		transform.Find("lightwall").audio.Play();
		
		BCSetElements();
	}
	
	private void BCCharacterData(int charId) {
		// Assigns a reference, so later edits to curcardata (purchase, fusion) are also seen
		// through curalldata.
		curcardata = curalldata[charId];
		BCSetAmbiance(charId);
	}
	
	private void BCSetAmbiance(int charId) {
		// arrows[0] is hidden on the first character and arrows[1] on the last, so neither can
		// step out of 0..6.
		if(charId <= 0) {
			arrows[0].gameObject.SetActive(false);
		}
		else {
			arrows[0].gameObject.SetActive(true);
		}
		
		if(charId >= 6) {
			arrows[1].gameObject.SetActive(false);
		}
		else {
			arrows[1].gameObject.SetActive(true);
		}

		// Character 3 uses only lights[1]. Character 6 dims lights[0] to 0.2, and every other
		// index resets it to 0.3, which undoes the dimming after leaving 6.
		if(charId == 3) {
			lights[0].enabled = false;
			lights[1].enabled = true;
		}
		else if(charId == 6) {
			lights[0].intensity = 0.2f;
			lights[0].enabled = true;
			lights[1].enabled = false;
		}
		else {
			lights[0].intensity = 0.3f;
			lights[0].enabled = true;
			lights[1].enabled = false;
		}
		
		BCSetElements();
	}
	
	private void BCSetElements() {
		// Three button states: the character in use shows costxt[0] on the yellow sprite; an owned
		// one shows costxt[1]; an unowned one shows the price. The last two use the green sprite.
		if(charId == curchar) {
			price.Find("select").GetComponent<Text>().text = costxt[0];
			price.Find("select").gameObject.SetActive(true);
			price.Find("boryum").gameObject.SetActive(false);
			price.Find("click").gameObject.SetActive(false);
			price.GetComponent<Image>().sprite = (Sprite)Resources.Load("fusi/yeeb", typeof(Sprite));
		}
		else {
			int pckd = int.Parse(curcardata[7]);
			
			if(pckd == 1) {
				price.Find("select").GetComponent<Text>().text = costxt[1];
				price.Find("select").gameObject.SetActive(true);
				price.Find("boryum").gameObject.SetActive(false);
			}
			else {
				// The price branch only swaps "select" for "boryum" when "select" is still
				// visible, so repeated calls leave it unchanged.
				if(price.Find("select").gameObject.activeSelf) {
					price.Find("select").gameObject.SetActive(false);
					price.Find("boryum").gameObject.SetActive(true);
				}				
			}
			
			price.GetComponent<Image>().sprite = (Sprite)Resources.Load("fusi/greeb", typeof(Sprite));
			price.Find("click").gameObject.SetActive(true);
			
			int cost = int.Parse(curcardata[1]);
			// The price text is written only for characters that are not in use.
			elements[0].text = BCTextOfNumber(cost);
		}
		
		elements[1].text = "x" + curcardata[2];
		
		SetCharacterCard();
		BCShowWeapons();
	}
	
	/// <summary>
	/// dir 0 is a move to the next character ("chal", right label), and any other value is a move
	/// to the previous one ("char", left label).
	/// </summary>
	private void BCSetNameAnims(int dir) {
		switch(dir) {
		case 0:
			narea.GetComponent<Animator>().Play("chal");
			narea.Find("right").GetComponent<Text>().text = curalldata[(charId + 1)][0];
			break;
		default:
			narea.GetComponent<Animator>().Play("char");
			narea.Find("left").GetComponent<Text>().text = curalldata[(charId - 1)][0];
			break;
		}
	}
	
	/// <summary>
	/// Builds the default record for a character id. Only id 0 starts owned (field 7 is 1), costs 0
	/// and holds one type-1 card. Any id outside 0..6 falls back to the id 0 record.
	/// </summary>
	public static string BCCDefaultData(int charId) {
		string def = string.Empty;
		switch(charId) {
		case 0:
			def = "EAGLE HEAD;0;1;1;0;0;0;1;"; break;
		case 1:
			def = "COBRA MAC;60000;1;0;0;0;0;0;"; break;
		case 2:
			def = "SHADOW NINJA;125000;1;0;0;0;0;0;"; break;
		case 3:
			def = "TURBO MAN;175000;1;0;0;0;0;0;"; break;
		case 4:
			def = "FILINTA;200000;1;0;0;0;0;0;"; break;
		case 5:
			def = "BLACK AGENT;230000;1;0;0;0;0;0;"; break;
		case 6:
			def = "SPARTAN HAMMER;300000;1;0;0;0;0;0;"; break;
		default:
			def = "EAGLE HEAD;0;1;1;0;0;0;1;"; break;
		}
		return def;
	}
	
	/// <summary>
	/// Formats a non-negative count with comma thousands separators, zero-padding inner groups to
	/// three digits. Example: 60000 gives unit group 0, padded to "000", then "60,000". 1234567
	/// gives "567", then head 234 ("234,567"), then "1,234,567".
	/// </summary>
	private string BCTextOfNumber(int cnt) {
		string txt = string.Empty;
		if(cnt < 1000) {
			txt = "" + cnt;
		}
		else if(cnt < 1000000) {
			int unt = cnt % 1000;
			txt = "" + unt;
			if(unt < 10) {
				txt = "00" + unt;
			}
			else if(unt < 100) {
				txt = "0" + unt;
			}
			unt = cnt/1000;
			txt = unt + "," + txt;
		}
		else if(cnt >= 1000000) {
			int unt = cnt % 1000;
			txt = "" + unt;
			if(unt < 10) {
				txt = "00" + unt;
			}
			else if(unt < 100) {
				txt = "0" + unt;
			}
			unt = cnt/1000;
			// Middle group of a seven-to-nine-digit number. Example: 1005000 gives 1005 / 1000
			// remainder 5, padded to "005", so the result is "1,005,000".
			int head = unt % 1000;
			if(head < 10) {
				txt = "00" + head + "," + txt;
			}
			else if(head < 100) {
				txt = "0" + head + "," + txt;
			}
			else {
				txt = head + "," + txt;
			}
			unt = unt/1000;
			txt = unt + "," + txt;
		}
		
		return txt;
	}
	
	/// <summary>
	/// Makes the shown character the one in use. It clones its carousel object and puts the clone
	/// in the old "runner" slot with the same local transform. The runner's shadow, body and smoke
	/// are moved onto the clone before the old runner is destroyed, so they survive.
	/// </summary>
	private void BCSetMainroot() {
		GameObject clone = Instantiate(transform.Find(charId + "").gameObject, 
										new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Transform go = clone.transform;
		Transform goo = mainroot.Find("runner");
		
		// The clone's own shadow is removed because the runner's shadow is moved onto it below.
		Destroy(go.Find("shadow").gameObject);
		
		go.parent = goo.parent;
		go.localPosition = goo.localPosition;
		go.localRotation = goo.localRotation;
		go.localScale = goo.localScale;
		
		goo.Find("shadow").transform.parent = go;
		goo.Find("body").transform.parent = go;
		goo.Find("smoke").transform.parent = go;
		
		go.gameObject.AddComponent("BCCharacterAnims");
		// Takes the old name so later lookups of "runner" under mainroot find the clone.
		go.name = goo.name;
		
		Destroy(goo.gameObject);
		
		// Persisted so the next BCSetAssests restores this character as curchar.
		PlayerPrefs.SetInt("curcarId", charId);
		curchar = charId;
	}
	
	/// <summary>
	/// Handles the price button. An owned character is selected directly. Otherwise the coin count
	/// in "isocnt" is compared with the cost; on success the character is marked owned, selected,
	/// saved and paid for. On failure price.parent gets EnoughPrice.
	/// </summary>
	public void BCCostCharacter() {
		int pckd = int.Parse(curcardata[7]);
		
		if(pckd == 1) {
			price.Find("select").GetComponent<Text>().text = costxt[0];
			price.Find("select").gameObject.SetActive(true);
			price.Find("boryum").gameObject.SetActive(false);
			price.GetComponent<Image>().sprite = (Sprite)Resources.Load("fusi/yeeb", typeof(Sprite));
			BCSetMainroot();
		}
		else {
			int coins = PlayerPrefs.GetInt("isocnt");
			int cost = int.Parse(curcardata[1]);
			
			if(coins >= cost) {
				transform.Find("chowall").particleSystem.Play();
				transform.Find("chowall").audio.Play();
				
				price.Find("select").GetComponent<Text>().text = costxt[0];
				price.Find("select").gameObject.SetActive(true);
				price.Find("boryum").gameObject.SetActive(false);
				price.GetComponent<Image>().sprite = (Sprite)Resources.Load("fusi/yeeb", typeof(Sprite));
				
				// The owned flag is set before BCSaveData so the saved record already contains it.
				pckd = 1;
				curcardata[7] = "" + pckd;
				BCSetMainroot();
				BCSaveData();
				
				coins = coins - cost;
				PlayerPrefs.SetInt("isocnt", coins);
				// Sent after the new coin count is stored, so BCSetValues can read the updated
				// value.
				fbupper.SendMessage("BCSetValues");
			}
			else {
				price.parent.SendMessage("EnoughPrice");
			}
		}
	}
	
	/// <summary>
	/// Writes every field followed by ';', the same format BCDataParse reads and BCCDefaultData
	/// produces.
	/// </summary>
	private void BCSaveData() {
		string dta = string.Empty;
		for(int i = 0; i < curcardata.Length; i++) {
			dta = dta + curcardata[i] + ";";
		}
		
		PlayerPrefs.SetString("character" + charId, dta);
	}
	
	/// <summary>
	/// Loads the seven records. A missing or empty key gets the default record, which is also
	/// written back so it exists from then on.
	/// </summary>
	private void BCCharAllData() {
		curalldata = new string[7][];
		
		for(int i = 0; i < curalldata.Length; i++) {
			string dta = PlayerPrefs.GetString("character" + i);
			if(dta == null || dta.Equals(string.Empty)) {
				dta = BCCDefaultData(i);
				PlayerPrefs.SetString("character" + i, dta);
			}
			
			curalldata[i] = BCDataParse(dta);
		}
	}
	
	/// <summary>
	/// Splits on ';' into a fixed array of 8. A field is stored only when its ';' is reached, so
	/// text after the last ';' is dropped. A record with fewer fields leaves the remaining slots
	/// null.
	/// </summary>
	private string[] BCDataParse(string data) {
		string[] prseData = new string[8];
		int cnt = 0;
		string temp = string.Empty;
		
		for(int i = 0; i < data.Length; i++) {
			if(!data.Substring(i,1).Equals(";")) {
				temp = temp+data.Substring(i,1);
				continue;
			}
			
			prseData[cnt] = temp;
			temp = string.Empty;
			cnt++;
		}
		
		return prseData;
	}
	
	public void BCShowWeapons() {
		// On the first call theopen is 0, so weapon "0" is hidden before the shown character's
		// weapon is enabled.
		weapngs.Find("" + theopen).gameObject.SetActive(false);
		theopen = charId;
		weapngs.Find("" + charId).gameObject.SetActive(true);
		weapngs.Find("" + charId).GetComponent<Animator>().Play("weapup");
	}
	
	private void SetCharacterCard() {
		// Total of the four card counts. Example: fields 3..6 = 1,0,2,0 gives 3, which is shown as
		// the badge count.
		int lCardCnt = int.Parse(curcardata[3]) + int.Parse(curcardata[4]) + int.Parse(curcardata[5]) + int.Parse(curcardata[6]);
		if(lCardCnt > 0) {
			owncard.gameObject.SetActive(true);
			owncard.Find("take").GetComponent<Text>().text = "" + lCardCnt;
			// The card image is loaded in both branches, so it always matches charId even when the
			// badge is hidden.
			owncard.parent.Find("fusecds").GetComponent<Image>().sprite = (Sprite)Resources.Load("licards/" + charId, typeof(Sprite));
		}
		else {
			owncard.gameObject.SetActive(false);
			owncard.parent.Find("fusecds").GetComponent<Image>().sprite = (Sprite)Resources.Load("licards/" + charId, typeof(Sprite));
		}
	}
	
	public void CardWillGo() {
		transform.Find("" + charId).SendMessage("BCFuuse");
	}
	
	/// <summary>
	/// Applies one power card of the given type to the shown character. Types 1, 2 and 3 add 1, 2
	/// and 3 to the multiplier, and type 4 doubles it (3 becomes 6). Each uses up one card from
	/// field 2 + type. Any other type changes nothing but still plays the effect and saves.
	/// </summary>
	public void Fusinoud(int type) {
		transform.Find("lightwall").particleSystem.Play();
		transform.Find("lightwall").audio.Play();
		
		switch(type) {
		case 1:
			int lFactor = int.Parse(curcardata[2]); lFactor++; curcardata[2] = "" + lFactor;
			lFactor = int.Parse(curcardata[3]); lFactor--; curcardata[3] = "" + lFactor;
			break;
		case 2:
			lFactor = int.Parse(curcardata[2]); lFactor += 2; curcardata[2] = "" + lFactor;
			lFactor = int.Parse(curcardata[4]); lFactor--; curcardata[4] = "" + lFactor;
			break;
		case 3:
			lFactor = int.Parse(curcardata[2]); lFactor += 3; curcardata[2] = "" + lFactor;
			lFactor = int.Parse(curcardata[5]); lFactor--; curcardata[5] = "" + lFactor;
			break;
		case 4:
			lFactor = int.Parse(curcardata[2]); lFactor *= 2; curcardata[2] = "" + lFactor;
			lFactor = int.Parse(curcardata[6]); lFactor--; curcardata[6] = "" + lFactor;
			break;
		}
		
		SetCharacterCard();
		BCSaveData();
	}
	
	private void BCWantedCards() {
		// Stores the chosen character under "fcccs", then picks the tutorial panel when "tutype"
		// is below 3 and the normal panel otherwise.
		PlayerPrefs.SetInt("fcccs", charId);
		int lType = PlayerPrefs.GetInt("tutype");
		if(lType < 3) {
			tutocard.parent.parent.SendMessage("BCCurid", charId);
		}
		else {
			owncard.parent.parent.SendMessage("BCCurid", charId);
		}
		SendMessage("BCFusPos");
	}
	
	public void SetAfterGive() {
		elements[1].text = "x" + curcardata[2];
	}
	
	/// <summary>
	/// Chooses label texts and costxt by "lisanid". Any id without a case, including 0 for a
	/// missing key, gets the default set. It then loads the assets, which depend on costxt.
	/// </summary>
	private void SetLisan() {
		int id = PlayerPrefs.GetInt("lisanid");
		
		switch(id)
		{
		case 5:			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Nível do";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Placar";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Cartas de";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Força";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Costas";
			
			costxt = new string[2];
			costxt[0] = "SELECIONADO";
			costxt[1] = "SELECIONE";
			break;
		case 4:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Nivel de";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Puntuación";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Cartas de";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Fuerza";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Espalda";
			
			costxt = new string[2];
			costxt[0] = "SELECCIONADO";
			costxt[1] = "SELECCIONE";
			break;
		case 8:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Skor";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Çarpanı";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Güç";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Kartları";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Geri";
			
			costxt = new string[2];
			costxt[0] = "SEÇİLDİ";
			costxt[1] = "SEÇ";
			break;
		case 3:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Moltipl.";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "di Punteggio";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Schede";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "di Potenza";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Indietro";
			
			costxt = new string[2];
			costxt[0] = "SELEZIONATO";
			costxt[1] = "SELEZIONA";
			break;
		case 9:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Score";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Power";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Cardukal";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Pinnottu";
			
			costxt = new string[2];
			costxt[0] = "THIRANJEDUTHU";
			costxt[1] = "THIRANJEDUKKUKA";
			break;
		case 6:
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "स्कोर";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "मल्टीप्लायर";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "पॉवर";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "कार्ड";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "पीछे";
			
			costxt = new string[2];
			costxt[0] = "चयनित";
			costxt[1] = "चुनें";
			break;
		case 7:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Skor";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Kartu";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Kekuatan";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Kembali";
			
			costxt = new string[2];
			costxt[0] = "SUDAH TERPILIH";
			costxt[1] = "MEMILIH";
			break;
		case 2:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Multipl.";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "de Score";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Cartes";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Puissance";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Arrière";
			
			costxt = new string[2];
			costxt[0] = "Sélectionné";
			costxt[1] = "Sélectionne";
			break;
		case 10:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "أحرز";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "هدفاً";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "بطاقة";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "السلطة";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "الى الخلف";

			costxt = new string[2];
			costxt[0] = "مختار";
			costxt[1] = "اختار";
			break;
		case 1:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Ergebnis";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Level";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Power";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "karte";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Zurück";
			
			costxt = new string[2];
			costxt[0] = "BESTÄTIGT";
			costxt[1] = "WÄHLEN";
			break;
		default:
			
			elements[1].transform.parent.parent.Find("text").gameObject.GetComponent<Text>().text = "Score";
			elements[1].transform.parent.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			
			owncard.parent.Find("text").gameObject.GetComponent<Text>().text = "Power";
			owncard.parent.Find("text").Find("text").gameObject.GetComponent<Text>().text = "Cards";
			
			fbupper.Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Home";
			
			costxt = new string[2];
			costxt[0] = "SELECTED";
			costxt[1] = "SELECT";

			break;
		}
		
		BCSetAssests();
	}
	
	public void SetAfterTive() {
		// Same multiplier text as SetAfterGive, written to the tutorial panel's label.
		tutocard.parent.parent.Find("sfactor").Find("mull").Find("multxt").GetComponent<Text>().text = "x" + curcardata[2];
	}
}
