using UnityEngine;

/// <summary>
/// Added to camgravity for a zero-gravity section: carries it sideways and up or down with its
/// target, from where both stood when the target was given.
/// </summary>
public class BCFollowRunner : MonoBehaviour {

	private Transform target;
	private Vector3 startpos;
	private Vector3 tarstart;

	public void BCTarget(Transform tar){
		target=tar;
		startpos=transform.localPosition;
		tarstart=tar.localPosition;
	}

	void Update () {
		if(target==null){
			return;
		}
		Vector3 moved=target.localPosition-tarstart;
		transform.localPosition=new Vector3(startpos.x+moved.x,startpos.y+moved.y,transform.localPosition.z);
	}
}
