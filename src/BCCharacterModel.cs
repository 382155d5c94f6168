using UnityEngine;

/// <summary>
/// A character's model: on the home carousel it plays the fusing of a power card; as the runner in a
/// run it shows its weapons and its own renderers.
/// </summary>
public class BCCharacterModel : MonoBehaviour {

	public Transform[] weapons;
	public Renderer[] crenderers;

	public void BCFuuse(){
		GetComponent<Animator>().Play("fuse");
	}

	public void BCSetWeapon(){
		foreach(Transform weapon in weapons){
			weapon.gameObject.SetActive(true);
		}
	}

	public void BCEnableWeapons(){
		foreach(Transform weapon in weapons){
			weapon.gameObject.SetActive(true);
			weapon.renderer.enabled = true;
		}
	}

	public void BCSetCRenderer(){
		foreach(Renderer crenderer in crenderers){
			crenderer.enabled = true;
		}
	}
}
