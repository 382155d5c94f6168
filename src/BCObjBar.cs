using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The power-up bar: shows how long the last power-up picked up still runs, ends the shield at its
/// time, and hides itself once every power-up has run out.
/// </summary>
public class BCObjBar : MonoBehaviour {

	public Transform shid;
	private int endtime;
	private int length;

	public void SetParams(int od){
		int now = (int)Mathf.Round(Time.timeSinceLevelLoad);
		switch(od){
		case 0:
			endtime = BCControll.misost;
			break;
		case 1:
			BCControll.shidst = now + 10;
			endtime = BCControll.shidst;
			shid.gameObject.SetActive(true);
			break;
		case 2:
			endtime = BCControll.maidst;
			break;
		}
		length = endtime - now;
	}

	void Update(){
		int now = (int)Mathf.Round(Time.timeSinceLevelLoad);
		if(BCControll.shidid == 1 && BCControll.shidst < now){
			BCControll.shidid = 0;
			shid.gameObject.SetActive(false);
		}
		transform.Find("bar").GetComponent<Image>().fillAmount = (endtime - Time.timeSinceLevelLoad) / length;
		if(BCControll.misost < now && BCControll.maidst < now && BCControll.shidid == 0){
			gameObject.SetActive(false);
		}
	}
}
