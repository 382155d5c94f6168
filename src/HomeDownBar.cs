/*
 * Runs the home screen's bottom bar: it shows the stored spin-token count, sets its labels from a
 * stored language id, and offers a once-a-day rewarded video. SetDefaults does the setup in order:
 * token badge, labels, ad initialisation, then a connectivity coroutine. The video button appears
 * only if that request succeeds and the stored day differs from today. Pressing the button while
 * an ad is ready adds two gems, notifies the upper bar, stores today's day number and hides the
 * button.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;

public class HomeDownBar : MonoBehaviour {

	public Text havetoken, txts;
	public RectTransform upbar;
	public Transform moreff;

	int net;

	public void SetDefaults(){
		
		// A missing key reads as 0. With zero tokens, or a negative count, the badge's whole
		// parent object is hidden rather than showing "0".
		int tokens = PlayerPrefs.GetInt("spintoken");
		if (tokens < 1) {
			havetoken.transform.parent.gameObject.SetActive(false);
		} else {
			havetoken.transform.parent.gameObject.SetActive(true);
			havetoken.text = "" + tokens;
		}
		SetLisan();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		// The coroutine spans frames, so the video button can only appear after the request
		// finishes, which may be well after SetDefaults returns.
		StartCoroutine (CheckConnection());
	}

	void DisplayFideoBtn() {
		
		// A missing key reads as 0, which never equals today's day count, so the button shows on
		// first launch.
		int fides = PlayerPrefs.GetInt("fideoday");
		// The day is stored as days since the year 1, so each calendar day gets its own number.
		if (fides != (System.DateTime.Now.Date - System.DateTime.MinValue).Days) {
			transform.Find("fideo").gameObject.SetActive(true);
			moreff.gameObject.SetActive(true);
		}
		
	}


	IEnumerator CheckConnection() {

		WWW w = new WWW("http://www.google.com");
		yield return w;
		// Any request error leaves the video button as it was, so it stays hidden when offline.
		if (w.error != null)
		{
			net = -1;
		}
		else
		{
			net = 1;
			DisplayFideoBtn();
		}

	}


	public void MachinePressed() {
		transform.root.GetComponent<Animator>().Play("spin");
	}
	public void FideoPressed() {

		if (Advertisement.IsReady()) {
			Advertisement.Show(); 
			int gbs = PlayerPrefs.GetInt("gemcnt");
			// Example: 5 stored gems become 7.
			gbs += 2;
			PlayerPrefs.SetInt("gemcnt", gbs);
			// Calls any GemGoing method on the upbar object's components so the new gem count can
			// be shown there.
			upbar.SendMessage("GemGoing");
			// Once today's day number is stored, DisplayFideoBtn's comparison stays false until
			// the date changes, so the button stays hidden for the rest of the day.
			PlayerPrefs.SetInt("fideoday", (System.DateTime.Now.Date - System.DateTime.MinValue).Days);
			transform.Find("fideo").gameObject.SetActive(false);
			moreff.gameObject.SetActive(false);
	 



		}
		// This is logged on every press, whether or not an ad was ready.
		if (GoogleAnalytics.instance != null) {
			GoogleAnalytics.instance.LogScreen ("WatchVideo");   
		}
		

	}
	void SetLisan(){

		// A missing key reads as 0, which matches no case and falls to the default set. Each case
		// writes three labels: txts, its child "dtxt", and the "utxt" child of "fideo". A missing
		// child makes Find return null and the assignment throw.
		switch (PlayerPrefs.GetInt("lisanid")) {
		case 5: //pt
			txts.text = "Máq.de"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Prêmios"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Grátis"; 
			break;
		case 4: //es
			txts.text = "Máq.de"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Premios"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Gratis"; 
			break;
		case 8:
			txts.text = "Ödül";  
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Makinesi"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Bedava"; 
			break;
		case 3: //it
			txts.text = "Macchina"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "di Premio"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Gratis"; 
			break;
		case 9:
			txts.text = "Mesin"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Ganjaran"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Saujanyam"; 
			break;
			
		case 6: //en hindi
			txts.text = "रिवार्ड"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "मशीन";   
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "फ्री";   
			break;
		case 7:
			txts.text = "Mesin";   
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Penghargaan";   
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Gratis";   
			break;
		case 2: //fr
			txts.text = "Mach. de";  
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Récompense"; 
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Libre"; 
			break;

		case 10: //ar
			txts.text = "Reward"; 
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Machine";     
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "حر"; 
			break;
		case 1:
			txts.text = "Preis";    
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Maschine";    
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Frei"; 
			break;
		default: //en
			txts.text = "Reward";      
			txts.transform.Find("dtxt").gameObject.GetComponent<Text>().text = "Machine";     
			transform.Find("fideo").Find("utxt").gameObject.GetComponent<Text>().text = "Free"; 
			break;

		}
		
	}

}
