/*
 * Shows a character's four card slots when the window opens and answers slot clicks. OnEnable
 * reads a character id from PlayerPrefs, BCGetCharParams parses that character's saved
 * ';'-separated record into four slot counts plus the id, and BCShowCards picks owned or unowned
 * sprites from them. CheckedCosted reuses the ccs and charCosted fields filled by that parse, so
 * OnEnable must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCCardWindow : MonoBehaviour {
	public AudioSource whosh;
	public RectTransform[] choses;
	private int  charCosted;
	private int[] ccs;
	void OnEnable ()
	{
		int charid=PlayerPrefs.GetInt("fcccs");
		int[] sscs;
		sscs=BCGetCharParams(charid);
		
		BCShowCards(sscs);
		
		if(whosh!=null)
			whosh.Play();

	}
	
	/// <summary>
	/// Slot i shows count ccs[i] and sprite fcrds/&lt;ccs[4]&gt; when the count is above 0, else
	/// bwc/&lt;ccs[4]&gt;; for id 12 an owned slot loads fcrds/12.
	/// </summary>
	public void BCShowCards(int[] ccs){
		for(int i=0;i<4;i++)
			if(ccs[i]>0)
		{
			choses[i].parent.transform.Find("have").gameObject.SetActive(true);
			choses[i].parent.transform.Find("have").Find("take").GetComponent<Text>().text=""+ccs[i];
			(choses[i].Find("img").GetComponent<Image>()).sprite=Resources.Load("fcrds/"+ccs[4], typeof(Sprite)) as Sprite;
			(choses[i].Find("img").GetComponent<Button>()).enabled=true;
		}
		else{
			choses[i].parent.transform.Find("have").gameObject.SetActive(false);
			(choses[i].Find("img").GetComponent<Image>()).sprite=Resources.Load("bwc/"+ccs[4], typeof(Sprite)) as Sprite;
		(choses[i].Find("img").GetComponent<Button>()).enabled=true;
	
		}
		
		
	}
	
	/// <summary>
	/// Fields 3 to 6 become the slot counts and field 7 charCosted; a record with fewer than eight
	/// ';'-terminated fields leaves nulls that make int.Parse throw.
	/// </summary>
	private int[] BCGetCharParams(int id){
		string hero=PlayerPrefs.GetString("character"+id);
		
		
		string[] s= StringArrayParse(hero,8);
		ccs=new int[5];	
		ccs[0]= int.Parse(s[3]);
		ccs[1]= int.Parse(s[4]);
		ccs[2]= int.Parse(s[5]);
		ccs[3]= int.Parse(s[6]);
		ccs[4]=id;
		charCosted=int.Parse(s[7]);

		return ccs;
	}
	
	
	
	/// <summary>
	/// Text after the last ';' is dropped, so "1;2;3" gives {"1","2",null,...}; more than length
	/// separators overruns nums and throws.
	/// </summary>
	private string[] StringArrayParse(string data,int length)
	{			
		string[] nums=new string[length];
		int i=0;
		string sd="";
		for(int z=0;z<data.Length;z++)
		{
			string str=data.Substring(z,1);
			if(!str.Equals(";"))
			{
				sd+=str;
			}
			else
			{
				nums[i]=sd;  sd="";
				i++;				
			}
		}
		return nums;
	}


	/// <summary>
	/// Codes a1, a2, a3 and m2 map to slots 0 to 3; any other code counts as unowned.
	/// </summary>
	public void CheckedCosted (string chd)
	{
		int have=0;

		if(chd.Equals("a1"))
		{
			if(ccs[0]>0)
				have=1;
		}
		else if(chd.Equals("a2"))
		{
			if(ccs[1]>0)
				have=1;
		}
		else if(chd.Equals("a3"))
		{
			if(ccs[2]>0)
				have=1;
		}
		else if(chd.Equals("m2"))
		{
			if(ccs[3]>0)
				have=1;
		}


		if(have>0)
			if(charCosted!=0)
				transform.Find("bg").Find(chd).SendMessage("BCCopy");
			else
				transform.parent.SendMessage("HaveCardButNotCost");
		else
			transform.parent.SendMessage("NotThisTypeCard");

	}
	

}
