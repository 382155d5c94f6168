/*
 * Controls the home screen. Each way into a run goes through BCStartWith: a free run, an event
 * type or a mission. If curmission already equals the wanted mission, the run starts in place;
 * otherwise the mission is saved and mainroot reloads main through BCReplay. letstoevent is
 * static, so the chosen event type is kept across that reload, while free runs and missions set it
 * to 0.
 */
using UnityEngine;

public class BCHomeArea : MonoBehaviour {

	public static int letstoevent;
	public Transform manager;
	public Transform mainroot;

	void Start(){
		manager.SendMessage("BCCheckDailyGoals");
	}

	public void BCGameActive(){
		letstoevent = 0;
		BCStartWith(string.Empty);
	}

	public void BCStartRun(){
		gameObject.SetActive(false);
		manager.Find("ingame").gameObject.SetActive(true);
		manager.SendMessage("WriteXFactor");
		mainroot.SendMessage("BCSetRun");
	}

	public void PressedMissionMode(){
		GetComponent<Animator>().Play("mmap");
	}

	public void LetsToEvent(int type){
		letstoevent = type;
		BCStartWith(string.Empty);
	}

	public void LetsToMission(string mission){
		letstoevent = 0;
		BCStartWith(mission);
	}

	// The levels read curmission as main loads: a changed mission is saved and main reloaded into the run.
	void BCStartWith(string mission){
		if(PlayerPrefs.GetString("curmission").Equals(mission)){
			BCStartRun();
			return;
		}
		PlayerPrefs.SetString("curmission", mission);
		mainroot.SendMessage("BCReplay");
	}

	public void BCChracacters(){
		Transform chars = transform.Find("characters");
		chars.gameObject.SetActive(true);
		chars.Find("fsystem").SendMessage("SetDefaultScene");
	}

	public void BCHomeOfCharacters(){
		GetComponent<Animator>().Play("rehome");
		transform.Find("bupper").SendMessage("BCSetValues");
	}
}
