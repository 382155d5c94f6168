/*
 * Counts enemy hits. On a crash it sends the root object the fixed target of 50 and the hit count.
 * Each frame it turns toward the "head" of its great-grandparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCSetStatics : MonoBehaviour {
	
	public Text mistxt;

	private int hitencnt;
	private int targecnt=50;

	private Transform ruhser;

	public static int pauseid =0;

	public void BCEnemyHit()
	{
		hitencnt++;
	}

	public void BCCrashed()
	{
		int [] trans = new int[2];
		trans[0]=targecnt;
		trans [1]= hitencnt;
		transform.root.SendMessage("BCCrashed", trans);
	}

	void OnEnable()
	{
		ruhser = transform.parent.parent.parent.Find("head").transform;
	}

	void Update () {
		transform.LookAt(ruhser.position);
	}

}
