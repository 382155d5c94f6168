using UnityEngine;

/// <summary>
/// The gravity tutorial's hint panel ("tutui" on the in-game canvas): once the sideways move is
/// done it shows the hint for the up and down move.
/// </summary>
public class BCTutUi : MonoBehaviour {

	public void GravitutyHok(){
		GetComponent<Animator>().Play("gup");
	}
}
