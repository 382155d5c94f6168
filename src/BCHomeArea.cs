using UnityEngine;

public class BCHomeArea : MonoBehaviour {

	public static int letstoevent;
	public Transform manager;

	void Start(){
		manager.SendMessage("BCCheckDailyGoals");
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
