/*
 * Plays vertical move animations on this object's Animator and fades its AudioSource.
 * BCGetVertical forwards move requests to the runner as BCGetUpDown, while BCSetVertical and the
 * other setters choose the animation state for a move. The crash animations fade the sound down,
 * and BCSetTwice fades it back up to the saved level.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BCVerticalManager : MonoBehaviour
{
	private Transform runner;
	private Animator anim;
	public Transform runmanager;
	private float rmvol;
	void Awake () {
		anim = GetComponent<Animator>();
		runner = runmanager.transform.Find("runner").transform;
	}

	//run intro animasyonu bitince callback metodu
	public void BCSetDefault(){
		// runner and anim are looked up again when either is unset.
		if(runner==null || anim==null){
			runner = runmanager.transform.Find("runner").transform;
			anim = GetComponent<Animator>();
		}
		anim.Play("crashdef");
	}
	
	public void BCSetTwice(){//diedden follup ingameye gecerken
		if(runner==null || anim==null){
			runner = runmanager.transform.Find("runner").transform;
			anim = GetComponent<Animator>();
		}
		anim.Play("crashdef");
		StartCoroutine(PosVolume());
	}

	public void BCGetVertical(int type){
		if(runner == null){
			runner = runmanager.transform.Find("runner").transform;
			anim = GetComponent<Animator>();
		}
		runner.SendMessage("BCGetUpDown",type);
	}

	/// <summary>
	/// 2 chains jump into jump2; -21 only rises out of ddown, and in other states it is ignored.
	/// </summary>
	public void BCSetVertical(int type){
		if(type==2){ //yukari hareket
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("jump")){
				anim.Play("jump2");
			}else{
				anim.Play("jump");
			}
		}else if(type==-2){//down
			anim.Play ("ddown");
		}else if(type==-21){
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("ddown")){
				anim.Play ("dup");
			}
		}
	}

	public void BCSetShortHit(){
		anim.Play("upup");
	}

	public void BCSetLongHit(){
		anim.Play("longup");
	}

	public void BCSetGJump(){
		anim.Play("gjump");
		transform.root.SendMessage("BCSlowGJump");
	}

	public void BCSetLump(){
		anim.Play("lump");
	}

	public void BCSetZoneFall(){
		anim.Play("nozonefall");
	}

	public void BCAowCrashed(){
		anim.Play("acrashed");
		StartCoroutine(NegVolume());
	}

	public void BCAowElectrical(){
		anim.Play("electrical");
		StartCoroutine(NegVolume());
	}

	public void NanAir(){
		runner.SendMessage("VerNanAir");
	}

	/// <summary>
	/// Saves the volume and takes off a sixteenth 15 times over 0.75 seconds, leaving 1/16: 0.8
	/// ends at 0.05.
	/// </summary>
	IEnumerator NegVolume(){
		rmvol=GetComponent<AudioSource>().volume;
		float rgma = rmvol/16;
		for(int i=0;i<15;i++){
			yield return new WaitForSeconds (0.05f);
			GetComponent<AudioSource>().volume-=rgma;
		}
	}

	/// <summary>
	/// Expects rmvol to hold the level saved by NegVolume; the volume is set to exactly that at the
	/// end, and then rmvol is cleared.
	/// </summary>
	IEnumerator PosVolume(){
		float rgma = rmvol/16;
		for(int i=0;i<15;i++){
			yield return new WaitForSeconds (0.05f);
			GetComponent<AudioSource>().volume+=rgma;
		}
		if(GetComponent<AudioSource>().volume!=rmvol){
			GetComponent<AudioSource>().volume=rmvol;
		}
		rmvol=0;
	}
}
