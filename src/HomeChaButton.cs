/*
 * PressedCharDown re-enables the Animator and plays "charas". BCSendMessage stops it, sends
 * BCChracacters to home and switches the main canvas to "cselect".
 */
using UnityEngine;

public class HomeChaButton : MonoBehaviour {

	public Transform home;
	public Canvas main;

	private void BCSendMessage () {
		//石の思っているところで移動しないようにプレスしたアニメーションをオフにする
		GetComponent<Animator>().enabled = false;
		home.SendMessage("BCChracacters");
		main.GetComponent<Animator>().Play("cselect");
	}

	public void PressedCharDown () {
		//初期化
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("charas");
	}
}
