using UnityEngine;

public class BCHomeArea : MonoBehaviour {

	public static int letstoevent;
	public Transform manager;
	public Transform mainroot;

	void Start(){
		manager.SendMessage("BCCheckDailyGoals");
	}

	public void BCGameActive(){
		PlayerPrefs.SetString("curmission", string.Empty);
		letstoevent = 0;
		BCStartRun();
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
		PlayerPrefs.SetString("curmission", string.Empty);
		BCStartRun();
	}

	public void LetsToMission(string mission){
		PlayerPrefs.SetString("curmission", mission);
		letstoevent = 0;
		BCStartRun();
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
