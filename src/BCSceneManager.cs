using UnityEngine;
using System.Collections;

/// <summary>
/// The run's manager, beside BCTouchManager on the runner root: the run's start and end screens,
/// continues, pause, and leaving the run (home, replay, next mission).
/// </summary>
public class BCSceneManager : MonoBehaviour {

	public static int stareaid;
	public static float speedrate;
	// what to open once main has loaded again: 1 replay, 2 mission map
	private static int afterload;

	public Transform home;
	public Transform scenem;
	public Transform runmanager;

	private int[] values;
	private int concnt;
	private int aid;

	void Awake(){
		stareaid = 1;
		speedrate = 1;
		aid = afterload;
		afterload = 0;
	}

	IEnumerator Start(){
		yield return null;
		switch(aid){
		case 1:
			home.SendMessage("BCStartRun");
			break;
		case 2:
			home.SendMessage("PressedMissionMode");
			break;
		}
	}

	/// <summary>
	/// The run's start, beside BCTouchManager.BCSetRun on the same message: the runner starts running
	/// and the root glides in; the end of "eglide" calls BCCheckStatus.
	/// </summary>
	public void BCSetRun(){
		runmanager.Find("runner").SendMessage("BCRunRun");
		GetComponent<Animator>().Play("eglide");
	}

	public void BCValues(int[] vls){
		values = vls;
	}

	public void BCFalledInEmpty(int[] vls){
		values = vls;
	}

	public void MissionCompleted(int[] vls){
		values = vls;
	}

	public void BCHome(){
		Application.LoadLevel(0);
	}

	public void BCReplay(){
		afterload = 1;
		Application.LoadLevel(0);
	}

	public void BCNextOfMiss(){
		afterload = 2;
		Application.LoadLevel(0);
	}

	public void BCContinued(){
		int price = 4;
		if(concnt == 0){
			price = 1;
		}else if(concnt == 1){
			price = 2;
		}
		int gemcnt = PlayerPrefs.GetInt("gemcnt");
		if(gemcnt < price){
			return;
		}
		PlayerPrefs.SetInt("gemcnt", gemcnt - price);
		concnt++;
		BCRevive();
	}

	public void RunAfterWatched(){
		BCRevive();
	}

	private void BCRevive(){
		scenem.Find("continue").gameObject.SetActive(false);
		SendMessage("BCGoAhead");
	}

	public void BCNoContinued(){
		if(PlayerPrefs.GetString("curmission").Equals(string.Empty)){
			scenem.SendMessage("ShowToType", 0);
		}else{
			scenem.SendMessage("ShowToType", 1);
		}
	}

	public void BCConCnt(){
		scenem.Find("continue").SendMessage("BCWriteGem", concnt);
	}

	public void GamePaused(){
		scenem.Find("pause").gameObject.SetActive(true);
	}

	public void BCNoPaused(){
		scenem.Find("pause").gameObject.SetActive(false);
		SendMessage("GameNoPaused");
	}

	public void BCSendFValues(){
		foreach(Transform screen in scenem.Find("final")){
			if(screen.gameObject.activeSelf && screen.GetComponent<BCFailedScene>() != null){
				screen.SendMessage("BCSetValues", values);
			}
		}
	}
}
