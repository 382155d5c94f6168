using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Window of a card bought for gems: product 1 to 7 is one power card, of a random kind, for
/// character id-1. The card is added to that character's record as the packs add theirs.
/// </summary>
public class BCShopCardWindow : MonoBehaviour {

	private string[] kinds = {"+1", "+2", "+3", "x2"};

	public void PharId(int id){
		int charid=id-1;
		int kind=Random.Range(0,4);
		string making=PlayerPrefs.GetString("character"+charid);
		if(making.Equals(string.Empty))
			making=BCFusionSystem.BCCDefaultData(charid);
		string[] parseIt=making.Split(';');
		parseIt[3+kind]=string.Empty+(int.Parse(parseIt[3+kind])+1);
		PlayerPrefs.SetString("character"+charid,string.Join(";",parseIt));

		transform.Find("card").GetComponent<Image>().sprite=(Sprite)Resources.Load("fcrds/"+charid,typeof(Sprite));
		transform.Find("card").Find("img").Find("mxt").GetComponent<Text>().text=kinds[kind];
		transform.Find("name").GetComponent<Text>().text=parseIt[0];
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)){
			WarningClose();
		}
	}

	public void WarningClose(){
		transform.parent.SendMessage("ClosedWindow");
	}
}
