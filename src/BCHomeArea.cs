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
		mainroot.SendMessage("BCSetRun");
	}
}
