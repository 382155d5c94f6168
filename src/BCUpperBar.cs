using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upper bar of a screen: coins ("isocnt", NEOGEN), gems ("gemcnt", TITAN) and spin tokens ("spintoken").
/// A bar may show only some of them.
/// </summary>
public class BCUpperBar : MonoBehaviour {

	public Text neotxt, titantxt, tokentxt;

	public void BCSetValues(){
		if(neotxt != null) neotxt.text = string.Empty + PlayerPrefs.GetInt("isocnt");
		if(titantxt != null) titantxt.text = string.Empty + PlayerPrefs.GetInt("gemcnt");
		if(tokentxt != null) tokentxt.text = string.Empty + PlayerPrefs.GetInt("spintoken");
	}

	/// <summary>
	/// values[0] is the kind (0 coins, 1 gems, 2 spin tokens) and values[1] the count.
	/// </summary>
	public void AddedGift(int[] values){
		string key = values[0] == 0 ? "isocnt" : values[0] == 1 ? "gemcnt" : "spintoken";
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + values[1]);
		BCSetValues();
	}

	public void GemGoing(){
		BCSetValues();
	}

	public void BuyedGift(int kind){
		BCSetValues();
	}

	public void SetTitanium(){
		BCSetValues();
	}

	public void SetBoryum(){
		BCSetValues();
	}
}
