/*
 * Scales each child AudioSource's volume by the saved sfxvol preference, relative to the volumes
 * recorded at Start.
 */
using UnityEngine;

public class SetSoundsVols : MonoBehaviour {

	private int [] orjsnd;

	private void Start () {
		SetOrjArray();
	}
	private void SetOrjArray()
	{
		orjsnd =  new int[transform.childCount];
		int ln=0;
		foreach(Transform child in transform){
			orjsnd[ln] = (int)(child.audio.volume*100);
			ln++;
		}
		SetSfxsVols();
	}
	public void SetSfxsVols()
	{
		int ln=0;
		int sfxx = (int)(PlayerPrefs.GetFloat("sfxvol")*100);
		foreach(Transform child in transform){
			// Integer percentages: a stored 80 with sfxvol 0.5 (50) gives 80*50/10000 = 0.4; the
			// nth child pairs with the nth stored value.
			child.audio.volume =  ((orjsnd[ln]*sfxx)/10000f);
			ln++;
		}
	}
}
