/*
 * Runs a five-step continue countdown on a Text, replaying the "counter" animation and a tick
 * sound at each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueTime : MonoBehaviour {
	int timecnt;
	public void BCSetFTime(){
		float srate = PlayerPrefs.GetFloat("sfxvol");
		int x = (int)(srate*100);
		// The base volume 0.4 is scaled by the effects volume, truncated to a whole percent.
		audio.volume = 0.4f*x/100;
		timecnt = 5;
		GetComponent<Text>().text = string.Empty+timecnt;
		GetComponent<Animator>().Play("counter");
		audio.PlayOneShot(audio.clip);
	}
	public void SetTimeDown(){
		timecnt--;
		// At zero the grandparent gets BCNoGo, and the text and sound are not refreshed for that
		// step.
		if(timecnt == 0){
			transform.parent.parent.SendMessage("BCNoGo");
			return;
		}
		GetComponent<Text>().text = string.Empty+timecnt;
		GetComponent<Animator>().Play("counter");
		audio.PlayOneShot(audio.clip);
	}
}
