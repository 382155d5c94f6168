using UnityEngine;

/// <summary>
/// The runner's character model in a run: its weapons and its own renderers.
/// </summary>
public class BCCharacterWeapons : MonoBehaviour {

	public Transform[] weapons;
	public Renderer[] crenderers;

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
