/*
 * Hint panel that localizes itself on enable and closes through an ancestor animator chosen by its
 * object name.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetWindow : MonoBehaviour {

	void OnEnable() {
		SetLisan ();
	}

	public void PressedClose()
	{

		// spwar stores tutype 2 and plays spinclose two levels up; fwar stores 3 and plays
		// fusihome three levels up; other names do nothing.
		if(name.Equals("spwar")){
			PlayerPrefs.SetInt("tutype",2);
			transform.parent.parent.GetComponent<Animator>().Play("spinclose");
		}
		else if(name.Equals("fwar"))
			{
			PlayerPrefs.SetInt("tutype",3);
				transform.parent.parent.parent.GetComponent<Animator>().Play("fusihome");
			}
	}
	
	public void PressedBuy()
	{	
		transform.parent.SendMessage("ClickedWarningBuy");
	}

	private void SetLisan()
	{
		int lisan=PlayerPrefs.GetInt("lisanid");
		// Case 1 and default write identical texts, so every lisanid shows the same hint.
		switch(lisan)
			{
		case 1:transform.Find("bg").Find("text").GetComponent<Text>().text="Ödül makinesini çevirerek oyun içinde kullanabileceğiniz, titanium, karakter kartı, neogen, spin token gibi hediyeler kazanabilirsiniz.";
			transform.Find("bg").Find("cap").GetComponent<Text>().text="İPUCU";
			break;
		default:transform.Find("bg").Find("text").GetComponent<Text>().text="Ödül makinesini çevirerek oyun içinde kullanabileceğiniz, titanium, karakter kartı, neogen, spin token gibi hediyeler kazanabilirsiniz.";
			transform.Find("bg").Find("cap").GetComponent<Text>().text="İPUCU";
			break;
			
		}

	}
}
