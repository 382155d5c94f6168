/*
 * Fills the mission-complete panel with text picked by the stored "lisanid". On first start it
 * advances the stored mission counter, but only when "tutype" is 3 or higher. Every time the panel
 * is enabled it asks its parent for ads. BCSetTuText lets another object make sure a character
 * record exists, grant a spin token, refresh the text and show the reward images.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCCongrulations : MonoBehaviour 
{
	/// <summary>
	/// Start runs once per instance, while OnEnable runs on every activation. So the counter moves
	/// only once, for example from 4 to 5, even if the panel is shown again.
	/// </summary>
	void Start()
	{
		SetLisan();
		int tuty = PlayerPrefs.GetInt("tutype");
		// PlayerPrefs returns 0 for a missing key, so a fresh install skips the counter update.
		if(tuty < 3)
		{
			return;
		}
		int miss = PlayerPrefs.GetInt("currmiss");
		miss ++;
		PlayerPrefs.SetInt("currmiss", miss);
	}
	void OnEnable()
	{
		transform.parent.SendMessage("RequestAds");
	}
	void SetLisan()
	{
		int id = PlayerPrefs.GetInt("lisanid");
		// Each id writes a fixed title and reward label, and any id not listed, including 0, falls
		// back to the default text.
		switch(id)
		{
		case 5:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Missão concluída";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Prêmio";
			break;
		case 4:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Misión Completada";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Premio";
			break;
		case 8:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Görev Tamamlandı";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Ödüller";
			break;
		case 3:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Missione Compiuta";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Premio";
			break;
		case 9:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Mission Poortheekarichu";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Sammaanam";
			break;
		case 6:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "मिशन पूरा";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "रिवार्ड";
			break;
		case 7:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Misi Sudah Diselasaikan";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Penghrgaan";
			break;
		case 2:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Mission Terminée";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Récompense";
			break;
		case 10:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "منجز";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "جائزة او مكافاة";
			break;
		case 1:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Mission Komplett";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Belohnung";
			break;
		default:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "Mission Completed";
			transform.Find("midd").Find("rew").Find("reward").GetComponent<Text>().text = "Rewards";
			break;
		}
	}
	public void BCSetTuText(int type)
	{
		int curid = PlayerPrefs.GetInt("curcarId");
		string datas = PlayerPrefs.GetString("character"+curid);
		// When no record is stored for the current character id, a default record is written. An
		// existing record is written back unchanged.
		if(datas == null || datas.Equals(string.Empty))
		{
			datas = "EAGLE HEAD;0;1;1;0;0;0;1;";
		}
		PlayerPrefs.SetString("character"+curid, datas);
		PlayerPrefs.SetInt("spintoken", 1);
		SetLisan();
		SetGiftType(type);
	}
	void SetGiftType(int type)
	{
		// Only type 1 loads the card sprite and the spin-token sprite joined by "+". Other types
		// leave the reward images as they are.
		switch(type)
		{
		case 1:
			transform.Find("midd").Find("rew").Find("im0").GetComponent<Image>().sprite = Resources.Load("licards/"+0, typeof(Sprite)) as Sprite;
			transform.Find("midd").Find("rew").Find("txt").GetComponent<Text>().text = "+";
			transform.Find("midd").Find("rew").Find("im1").GetComponent<Image>().sprite = Resources.Load("misimage/spto", typeof(Sprite)) as Sprite;
			break;
		default:
			break;
		}
	}
}
