/*
 * Runs the continue prompt shown after the run ends. Enabling it localizes the labels, sets the
 * audio volume from the stored music volume and, through SetLisan and BCGemCount, shows the gem
 * balance and asks the scene manager object for the continue count. The scene manager answers
 * through BCWriteGem, which shows the gem cost. Declining shows ads through the parent and, after
 * a short delay, tells the scene manager there will be no continue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BCContinue : MonoBehaviour 
{
	public Transform sceman;
	public Transform timet;
	public Text[] gemstxt;
	/// <summary>
	/// Holds 5 but isn't read in this class.
	/// </summary>
	int crtime = 5;
	public void OnEnable()
	{
		SetLisan();
		// The stored volume goes through a truncated integer percent. For example, 0.755 gives 75,
		// and 0.4f * 75 / 100 gives 0.3, so the result is 40% of the stored volume. Because 0.4f
		// makes the product a float, the division keeps its fraction.
		int vol = (int)(PlayerPrefs.GetFloat("muvol") * 100);
		audio.volume = 0.4f * vol / 100;
	}
	public void WatchedVideo()
	{
		transform.parent.SendMessage("BCContinue");
	}
	public void BCSetNewTme()
	{
		timet.SendMessage("BCSetFTime");
	}
	public void BCNoGo()
	{
		transform.parent.SendMessage("DisplayAds");
		// Started by name. The 0.1 s wait means DisplayAds is sent before the scene manager hears
		// about the refusal.
		StartCoroutine("NoCountinue");
	}
	IEnumerator NoCountinue()
	{
		yield return new WaitForSeconds(0.1f);
		sceman.SendMessage("BCNoContinued");
	}
	public void BCHaveGem()
	{
		// A missing "gemcnt" key shows 0.
		gemstxt[0].text = string.Empty + PlayerPrefs.GetInt("gemcnt");
	}
	public void BCGemCount()
	{
		BCHaveGem();
		// The scene manager is expected to answer with BCWriteGem, which fills in the cost label.
		sceman.SendMessage("BCConCnt");
	}
	public void BCWriteGem(int cnt)
	{
		// The cost shown doubles with each earlier continue: 0 gives x1, 1 gives x2 and 2 gives
		// x4. Any other value leaves the label unchanged.
		switch(cnt)
		{
		case 0:
			gemstxt[1].text = "x"+1;
			break;
		case 1:
			gemstxt[1].text = "x"+2;
			break;
		case 2:
			gemstxt[1].text = "x"+4;
			break;
		}
	}
	void SetLisan()
	{
		int id = PlayerPrefs.GetInt("lisanid");
		// The button labels are found relative to gemstxt[1], so the array needs at least two
		// entries and that text must sit beside a "btn" sibling, with a "video" branch one level
		// higher.
		switch(id)
		{
		case 5:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "CONTINUAR ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Continuar";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Grátis";
			break;
		case 4:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "CONTINUAR ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Continuar";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Gratis";
			break;
		case 8:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "DEVAM ET ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Devam Et";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Bedava";
			break;
		case 3:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "CONTINUA ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Continua";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Gratis";
			break;
		case 9:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "THUDARUKA ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Thudaruka";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Saujanyam";
			break;
		case 6:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "जारी ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "जारी";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "फ्री";
			break;
		case 7:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "MELANJUTKAN ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Melanjutkan";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Gratis";
			break;
		case 2:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "CONTINUE ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Continue";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Libre";
			break;
		case 10:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "? استمر";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "استمر";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "حر";
			break;
		case 1:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "WEITER ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Weiter";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Frei";
			break;
		default:
			transform.Find("midd").Find("txt").GetComponent<Text>().text = "CONTINUE ?";
			gemstxt[1].transform.parent.Find("btn").Find("txt").GetComponent<Text>().text = "Continue";
			gemstxt[1].transform.parent.parent.Find("video").Find("btn").Find("txt").GetComponent<Text>().text = "Free";
			break;
		}
		// Because this runs at the end of every enable, the gem count is refreshed each time the
		// prompt appears.
		BCGemCount();
	}
}
