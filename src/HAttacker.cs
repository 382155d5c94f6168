/*
 * Scales its sound by the saved "sfxvol" and, once the main camera is within 1536 units, clones
 * the hidden "ch" child as a small active copy and plays a sound; xmood stops this from repeating.
 * Pressing K does the same.
 */
using UnityEngine;

public class HAttacker : MonoBehaviour {

private int xmood;

	void Start () {

		int vol = (int)(PlayerPrefs.GetFloat("sfxvol") * 100);
		// For example, an sfxvol of 0.5 gives 50, which halves the volume.
		audio.volume = audio.volume * vol / 100;

	}

	// Update is called once per frame
	void Update () {

		//Memo:テストプログラム
		if (Input.GetKeyDown(KeyCode.K)) {
			xmood = 1;
			BCSendBomb();
		}

		if (Camera.main == null) {
			return;
		}

		//Memo:テストしゅうりょう
		if (xmood == 1) {
			return;
		}

		int distock = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
		if (Mathf.Abs(distock) < 1536) {
			xmood = 1;
			BCSendBomb();
		}
	}

	private void BCSendBomb () {
		Transform x = transform.Find("ch");
		Transform x1 = (Transform) Instantiate (x, new Vector3 (0, 0, 0), Quaternion.identity);

		x1.parent = x.parent;
		x1.localPosition = new Vector3 (-1, 0.32f, 0);
		x1.localRotation = x.localRotation;
		x1.localScale = new Vector3 (0.16f, 0.16f, 0.16f);
		x1.gameObject.SetActive (true);

		audio.PlayOneShot(audio.clip);

	}
	public void BCFroClear () {
		transform.parent.SendMessage("BCFroClear");
	}

}
