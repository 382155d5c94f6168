using UnityEngine;

public class BCHomeArea : MonoBehaviour {

	public static int letstoevent;
	public Transform manager;

	void Start(){
		manager.SendMessage("BCCheckDailyGoals");
	}

	public void BCStartRun(){}
}
