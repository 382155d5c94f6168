/*
 * Relays daily-goal button ids to the "missions" child through SendMessage, and closes the screen
 * through the root animator's "rehome" state on the close button or on Escape or Backspace.
 */
using UnityEngine;

public class DailyGoalHead : MonoBehaviour {

	public void ClosePressed(){
		transform.root.GetComponent<Animator>().Play("rehome");
	}
	public void TakeUp(int id){
		transform.Find("missions").SendMessage("SendGift",id);
	}
	public void SetMaskColor(int id){
		transform.Find("missions").SendMessage("BareaColor",id);
	}
	public void TakeInDown(int id){
		transform.Find("missions").SendMessage("BareaColor",id);
	}
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			ClosePressed();
	}
}
