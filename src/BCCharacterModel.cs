using UnityEngine;

/// <summary>
/// A character's model: on the home carousel it plays the fusing of a power card.
/// </summary>
public class BCCharacterModel : MonoBehaviour {

	public void BCFuuse(){
		GetComponent<Animator>().Play("fuse");
	}
}
