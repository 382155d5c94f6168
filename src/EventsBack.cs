/*
 * Handles the back key and the home button on the events pages through animator states.
 */
using UnityEngine;

public class EventsBack : MonoBehaviour {
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			gameObject.GetComponent<Animator>().Play("ofchar");
	}
    public void TurnHome(int id)
    {
        // A button named "back" returns to the activities page's "1event" state; any other button
        // plays the root's "rehome".
        if (name.Equals("back"))
            transform.root.Find("activities").GetComponent<Animator>().Play("1event");
        else transform.root.GetComponent<Animator>().Play("rehome");
    }
}
