/*
 * Lowers this object's sound by the player's effects volume, then waits until the main camera is
 * near and, exactly once, spawns a visible copy of the hidden child "ch" and plays the attached
 * clip.
 */
using UnityEngine;

public class BCiDBombAnim : MonoBehaviour {

	int xmood;

	void Start () {
		float srate = PlayerPrefs.GetFloat("sfxvol");
		// The saved volume is cut to a whole percent before use, so 0.756 becomes 75 and the clip
		// plays at 75/100 of its set volume.
		int x = (int)(srate*100);
		audio.volume = audio.volume * x/100;
	}
	void Update () {
        if (Camera.main == null)
            return;

		// xmood latches at 1 once the bomb is sent, so later frames stop measuring.
		if(xmood == 1) return;
		int s = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
		// 1024 is a distance in world units from the camera.
		if(Mathf.Abs(s) < 1024){
			xmood = 1;
			BCSendBomb();
		}
	}
	void BCSendBomb(){
		Transform m = transform.Find("ch");
		Transform bomb = Instantiate(m, new Vector3(0f,0f,0f), Quaternion.identity) as Transform;
		bomb.parent = m.parent;
		bomb.localPosition = new Vector3(-1f, 0.45f, 0f);
		bomb.localRotation = m.localRotation;
		bomb.localScale = new Vector3(0.32f,0.32f,0.32f);
		bomb.gameObject.SetActive(true);
		audio.PlayOneShot(audio.clip);
	}
}
