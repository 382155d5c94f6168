/*
 * Fills one popup with either an exit confirmation or a no-internet notice, in the language stored
 * under the lisanid preference. The parent's tag picks the mode each time the popup is enabled.
 * The two modes swap which children of bg are shown: exit mode shows the nexit and exit buttons
 * and hides tsw and imge, and the notice does the opposite. Closing or declining plays the root
 * Animator's bumove state, and confirming quits the application.
 */
using UnityEngine;

public class BCMainWarnings : MonoBehaviour {

	void OnEnable(){
		// A parent tag of "1" selects the exit confirmation; any other tag selects the notice.
		if(transform.parent.tag.Equals("1")){
			SetExitLisan();
		} else {
			SetNoEthernet();
		}
	}
	/// <summary>
	/// Close and No behave the same: both play bumove on the Animator found on the root object, so
	/// the root must carry one.
	/// </summary>
	public void PressedClose(){
		transform.root.GetComponent<Animator>().Play("bumove");
	}

	public void PressedYes(){
		Application.Quit();
	}

	public void PressedNo(){
		transform.root.GetComponent<Animator>().Play("bumove");
	}
	void SetExitLisan(){
		// GetInt returns 0 when the key is absent, and 0 has no case, so an unset preference gets
		// the default English text.
		int wlisan = PlayerPrefs.GetInt("lisanid");
		// Each case rewrites the prompt and the captions of the nexit and exit buttons; cases 7
		// and 9 carry identical strings.
		switch (wlisan) {
		case 5:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Você tem certeza?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Não";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Sim";
			break;
		case 4:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Estás seguro?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "No";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Sí";
			break;
		case 8:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Oyundan çıkmak istiyor musun?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Hayır";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Evet";
			break;
		case 3:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Uscita?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "No";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Sì";
			break;
		case 9:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Keluar?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Tidak";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Ya";
			break;
		case 6:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "बाहर जाएं?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "नहीं";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "हाँ";
			break;
		case 7:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Keluar?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Tidak";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Ya";
			break;
		case 2:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Sortie?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Non";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Oui";
			break;
		case 10:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "? خروج";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "لا";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "نعم فعلا";
			break;
		case 1:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Ausgang?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Nein";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Ja";
			break;
		default:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Are you sure?";
			transform.Find("bg").Find("nexit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Home";
			transform.Find("bg").Find("exit").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Exit";
			break;
		}
		// Buttons are switched on and tsw and imge hidden, the reverse of what SetNoEthernet
		// shows.
		transform.Find("bg").Find("nexit").gameObject.SetActive(true);
		transform.Find("bg").Find("exit").gameObject.SetActive(true);
		transform.Find("bg").Find("tsw").gameObject.SetActive(false);
		transform.Find("bg").Find("imge").gameObject.SetActive(false);
	}
	void SetNoEthernet(){
		// Only three ids have a translated notice; every other id, 0 included, falls back to
		// English.
		int wlisan = PlayerPrefs.GetInt("lisanid");
		switch (wlisan) {
		case 5:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Conectar-se à internet para participar no evento!";
			break;
		case 4:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Conectarse a internet a participar en el evento!";
			break;
		case 8:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Etkinliğe katılmak için internete bağlan!";
			break;
		default:
			transform.Find("bg").Find("text").GetComponent<UnityEngine.UI.Text>().text = "Connect to the internet to join in the event!";
			break;
		}
		// The answer buttons are hidden, and tsw and imge are shown.
		transform.Find("bg").Find("nexit").gameObject.SetActive(false);
		transform.Find("bg").Find("exit").gameObject.SetActive(false);
		transform.Find("bg").Find("tsw").gameObject.SetActive(true);
		transform.Find("bg").Find("imge").gameObject.SetActive(true);
	}

}
