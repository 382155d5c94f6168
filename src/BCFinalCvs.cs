/*
 * Unity component whose public methods each forward a BCShowData message to one named child panel
 * or play one of two assigned audio sources.
 */
using UnityEngine;

public class BCFinalCvs : MonoBehaviour {

	public AudioSource whosh;
	public AudioSource swip;
	//用来传递关卡数据给最后的选择界面
	public void BCSendDataToFree(){
		transform.Find ("GameScore").SendMessage ("BCShowData");	
	}

	public void SendDataToFail(){
		transform.Find ("MissionFailed").SendMessage ("BCShowData");
	}
	public void SendDataToCom(){
		transform.Find ("MissionCom").SendMessage ("BCShowData");
	}
	public void PlayWhosh(){
		whosh.Play ();
	}
	public void PlaySwip(){
		swip.Play ();
	}
}
