/*
 * Gathers the in-game button handlers and forwards most actions to manager through SendMessage, so
 * the receivers are found by method name at run time. It also switches the end-of-run panels under
 * its own transform, shows Unity Ads, runs the gravity tutorial panel and reveals the arefs areas
 * one at a time. BCMissCompleted shows the complete banner for two seconds before the final
 * mission-complete panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;

public class BCDownButton : MonoBehaviour {
	
	public Transform manager;

	public Text zArea;

	public void BCHomeOfGameS(){
		manager.SendMessage("BCHome");
	}
	
	public void BCReplayOfGameS(){
		manager.SendMessage("BCReplay");
	}
	
	public void BCNextOfMiss(){
		manager.SendMessage("BCNextOfMiss");
	}
	
	/// <summary>
	/// Logs a screen view only when the analytics singleton exists, then asks the manager to
	/// continue the run.
	/// </summary>
	public void BCContinue(){
		if(GoogleAnalytics.instance != null)
			GoogleAnalytics.instance.LogScreen("ContinueTitan");
		manager.SendMessage("BCContinued");
	}

	/// <summary>
	/// RunAfterWatched is sent right after Show is called, and only when an ad was ready; otherwise
	/// nothing is sent.
	/// </summary>
	public void BCWatchVideo(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
			RunAfterWatched();
		}
	}
	
	public void RunAfterWatched(){
		manager.SendMessage("RunAfterWatched");
	}

	/// <summary>
	/// Shows the third field of the current character's record as "x" plus that number, so "a;b;3;"
	/// gives "x3"; with no record the text is left as it is.
	/// </summary>
	public void WriteXFactor(){
		int curId = PlayerPrefs.GetInt("curcarId");
		
		string readData =  PlayerPrefs.GetString("character"+curId);
		
		if(readData == null || readData.Equals(string.Empty)){
			return;
		}
		
		int curInfo = BCXFactorParse(readData,8);

		zArea.text = "x"+curInfo;

	}
	
	/// <summary>
	/// Splits like the other parsers but parses only index 2, so the record needs at least three
	/// semicolon-closed fields and a numeric third field.
	/// </summary>
	private int BCXFactorParse(string data, int length){
		string[] strArray = new string[length];
		
		int als = 1;
		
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
		als = int.Parse(strArray[2]);
		
		return als;
	}

	private void SetMissionGraphics(){}
	
	/// <summary>
	/// Hides the in-game and continue panels, then shows the final panel with the child and
	/// animation for type 1 (failed), type 2 (completed) or any other value (score).
	/// </summary>
	private void ShowToType(int type){
		transform.Find("ingame").gameObject.SetActive(false);
		transform.Find("continue").gameObject.SetActive(false);
		Transform fcvs = transform.Find("final");
		fcvs.gameObject.SetActive(true);
		switch(type){
		case 1:
			fcvs.Find("MissionFailed").gameObject.SetActive(true);
			fcvs.GetComponent<Animator>().Play("failed");
			break;
		case 2:
			fcvs.Find("MissionCom").gameObject.SetActive(true);
			fcvs.GetComponent<Animator>().Play("completed");
			break;
		default:
			fcvs.Find("GameScore").gameObject.SetActive(true);
			fcvs.GetComponent<Animator>().Play("gamescore");
			break;
		}
	}

	/// <summary>
	/// The values array is not read; the continue panel is shown and told to start its timer.
	/// </summary>
	public void BCRunnerCrashed(int[] values){
		transform.Find("continue").gameObject.SetActive(true);
		ConTimeCounter();
	}

	public void BCMissCompleted(int[] values){
		transform.Find("complete").gameObject.SetActive(true);
		ChooseCompText();
		StartCoroutine(BCShowMissionCom());
	}

	/// <summary>
	/// The two-second wait keeps the complete banner on screen before it is swapped for the final
	/// panel.
	/// </summary>
	IEnumerator BCShowMissionCom(){
		yield return new WaitForSeconds(2);
		transform.Find("complete").gameObject.SetActive(false);
		ShowToType(2);
	}

	public void BCPausedValues(int[] values){
		transform.Find("pause").SendMessage("FillPauseScene", values);
	}

	public void DisplayAds(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}
	}

	public void RequestAds(){
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

	/// <summary>
	/// The areas the elevators lead to, in the order they are reached: each ride shows the next one,
	/// and ClearArefs hides those already shown when the upper elevator leaves them.
	/// </summary>
	public Transform[] arefs;
	/// <summary>
	/// Number of areas shown so far; ClearArefs hides them but keeps this count, so later rides
	/// continue from the next area, and nothing more shows once all are used.
	/// </summary>
	private int arefcnt;

	public void ClearArefs(){
		for(int i=0;i<arefcnt;i++){
			arefs[i].gameObject.SetActive(false);
		}
	}

	public void BCOnDown(){
		BCShowAref();
	}

	public void HNextAfterHupper(){
		BCShowAref();
	}

	private void BCShowAref(){
		if(arefcnt < arefs.Length){
			arefs[arefcnt].gameObject.SetActive(true);
			arefcnt++;
		}
	}

	public void GravitutyVok(){
		EndGravityTurorial();
	}

	public void ConTimeCounter(){
		transform.Find("continue").SendMessage("BCSetNewTme");
	}

	private string[] BCDataParse(string data, int length){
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
	
	public void ChooseCompText(){
		transform.Find("complete").SendMessage("BCSetTuText",1);
	}

	public void ShowGravityTurorial(){
		transform.Find("tutui").gameObject.SetActive(true);
		transform.Find("tutui").gameObject.GetComponent<Animator>().Play("gright");
	}
	
	/// <summary>
	/// Stores tutype 7 before hiding the panel and telling the manager.
	/// </summary>
	public void EndGravityTurorial(){
		
		PlayerPrefs.SetInt("tutype",7);
		transform.Find("tutui").gameObject.SetActive(false);
		manager.SendMessage("EndGravityTurorial");
	}

	public void GravitutyCheckLevel(){
	}

	public void SendTFInfo(){
		manager.SendMessage("CheckedGraZoTu");
	}
	
	public void GravitutyHok(){
		transform.Find("tutui").SendMessage("GravitutyHok");
	}

	public void CheckedGraZoVer(){
		manager.SendMessage("CheckedGraZoVer");
	}
	
}
