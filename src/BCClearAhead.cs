using UnityEngine;

/// <summary>
/// Clears the obstacles ahead of the runner after a crash, the way BCControll.BCClearBarier does for
/// the obstacle it hit: the piece in front is told to ClearForward.
/// </summary>
public class BCClearAhead : MonoBehaviour {

	public void BCClearForward(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 1536f)){
			if(hit.transform.root != transform.root){
				hit.transform.root.SendMessage("ClearForward", hit.transform);
			}
		}
	}
}
