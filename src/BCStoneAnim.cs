/*
 * Turns on the Animator once the main camera is within 1024 units, stops checking, and destroys
 * the object four seconds later.
 */
using UnityEngine;

public class BCStoneAnim : MonoBehaviour {

	private int xtime=0;
	private int xmood=0;
	
	// Update is called once per frame
	void Update () {
		if(xmood==1){return;}
		int range = (int)Vector3.Distance(transform.position, Camera.main.transform.position);
		if(Mathf.Abs(range) < 1024)
		{
			GetComponent<Animator>().enabled=true;
			xmood=1;
			Destroy(gameObject, 4);
		}
	}
}
