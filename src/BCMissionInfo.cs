using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission info on the mission map: the current mission ("currmiss") from missions/missions, one
/// "title;limit;type;" record a line; its play button starts that mission.
/// </summary>
public class BCMissionInfo : MonoBehaviour {

	public Transform home;
	string mission;

	public void ShowMissionInfo(){
		TextAsset missions = (TextAsset)Resources.Load("missions/missions", typeof(TextAsset));
		mission = missions.text.Split('\n')[PlayerPrefs.GetInt("currmiss")].Trim();
		string[] data = mission.Split(';');
		Transform window = transform.Find("window");
		window.Find("title").GetComponent<Text>().text = data[0];
		window.Find("limit").GetComponent<Text>().text = data[1];
		window.Find("imge").GetComponent<Image>().sprite = (Sprite)Resources.Load("misimage/" + data[2], typeof(Sprite));
		window.gameObject.SetActive(true);
	}

	public void PressedPlay(){
		home.SendMessage("LetsToMission", mission);
	}
}
