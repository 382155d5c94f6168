/*
 * Tracks the runner's lane in side (-1 left, 0 middle, 1 right) and plays the matching Animator
 * state. It sends BCGoSide with the step taken to the runner under runmanager.
 */
using System;
using UnityEngine;

[Serializable]
public class BCHorizontalManager : MonoBehaviour
{
	private Animator anim;
	public Transform runmanager;
	private int side;
	void Awake () {
		anim = GetComponent<Animator>();
	}

	public void BCSetRunStart(){
		side=0;
		anim.enabled=true;
		anim.Play("middle");
	}

	public void BCSetHorizontal(int type){
		// A move past either edge is dropped without effect: from side 1, type 1 would give 2.
		if(side+type < -1 || side+type > 1){
			return;
		}
		side+=type;
		anim.Play(SideState());
		runmanager.Find("runner").SendMessage("BCGoSide",type);
	}

	public void BCHorMiddle(){
		if(side==0){
			return;
		}
		runmanager.Find("runner").SendMessage("BCGoSide",-side);
		side=0;
		anim.Play("middle");
	}

	public void BCSetFreePos(){
		anim.enabled=false;
	}

	public void RunAfterFall(){
		anim.enabled=true;
		anim.Play(SideState());
		runmanager.Find("runner").SendMessage("RunAfterFall");
	}

	private string SideState(){
		if(side < 0){
			return "left";
		}else if(side > 0){
			return "right";
		}
		return "middle";
	}
}
