/*
 * Handles an event button: tag "1" plays its own eventpr animation, any other tag runs a web
 * request and reports failure to the root, and PressedUp plays the root's iEvents state.
 */
using UnityEngine;
using System.Collections;

public class EventPressed : MonoBehaviour {
	
	public void PressedDown(){
		if(gameObject.tag.Equals("1")){
			gameObject.GetComponent<Animator>().enabled=true;
			gameObject.GetComponent<Animator>().Play("eventpr");
		}	
		else{
			StartCoroutine(CheckConnection());
		}
	
		if(GoogleAnalytics.instance!=null)
			GoogleAnalytics.instance.LogScreen("EventClick");
	}

	public void PressedUp(){
			transform.root.GetComponent<Animator>().Play("iEvents");
	}

	IEnumerator CheckConnection()
	{
		WWW www = new WWW("http://www.google.com");
		yield return www;


		if (www.error != null)
		{
			transform.root.SendMessage("PressEventButNoEthernet");
		}
		
	}


}
