/*
 * Runs three daily goals kept in PlayerPrefs as semicolon-terminated strings. Each check first
 * clears the stored progress when the calendar day changes. It then loads goal records from an XML
 * resource and picks three consecutive ones, using a day offset that repeats every 7 days. Each
 * goal's progress counter in "dgveri" is compared with its limit, the counters are copied to
 * "currentdaily", and a badge shows how many "dgtaken" entries are 2. OneGoalCompleted moves the
 * first "dgtaken" entry that is 1 to 2 and shows that goal's banner for two seconds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class BCSetNewDayGoal : MonoBehaviour
{
	public RectTransform haved;
	public RectTransform dgmiss;
	public RectTransform dgcod;
	public Sprite [] cups;
	
	private string [] tag;
	private int [] limit;
	private int [] gift;
	private int [] giftCnt;
	
	private int [] dgtypes;
	private int [] curdata;
	private int [] goals;
	private int [] willsend;
	
	/// <summary>
	/// Clearing dgtypes makes BCCheckDailyGoals load the XML again and pick the day's three goals
	/// anew.
	/// </summary>
	public void NewCheckin()
	{
		dgtypes=null;
		BCCheckDailyGoals();
	}
	
	public void BCCheckDailyGoals()
	{
		// This must run first, so that a new day clears the stored keys before the counters are
		// read below.
		BCSaveFirstDate();
		
		goals = new int [3];
		curdata = new int[3];
		string bdata = PlayerPrefs.GetString("dgveri");
		// After a day reset the key is empty, so three zero counters are used.
		if(bdata==null||bdata.Equals(string.Empty))
			bdata ="0;0;0;";
		curdata = IntArrayParse(bdata, 3);
		willsend = new int[3];
		
		// dgtypes stays set once goals are loaded, so the XML is read only on the first check or
		// after NewCheckin; that load also fills tag and limit.
		if(dgtypes==null||dgtypes.Length<3)
		{
			BCSetDailyMission();
		}
		
		int i=0;
		for(i=0; i<goals.Length; i++)
		{
			// Gives 1 when the goal's counter has reached its limit, and otherwise 0.
			goals[i]=BCControllGoals(dgtypes[i], i);
		}
		
		int[] take = TakenControll();
		int cnt=0;
		for(int j=0; j<take.Length; j++)
		{
			// Counts goals in state 2, the state WhichGoal gives a goal after its banner has been
			// shown.
			if(take[j]==2)
			{
				cnt++;
			}
		}
		if(cnt>0)
		{
			haved.gameObject.SetActive(true);
			haved.Find("take").GetComponent<Text>().text=""+cnt;
		}
		else if (cnt<=0)
		{
			haved.gameObject.SetActive(false);
		}
		
		string d = string.Empty;
		for(i=0; i<willsend.Length; i++)
		{
			// For example, willsend {5,0,12} is saved as "5;0;12;".
			d = d+willsend[i]+";";
		}
		PlayerPrefs.SetString("currentdaily", d);
	}
	
	private int [] TakenControll()
	{
		string taken = PlayerPrefs.GetString("dgtaken");
		
		
		if(taken==null||taken.Equals(string.Empty))
			taken ="0;0;0;";
		
		return IntArrayParse(taken, 3);
	}
	
	/// <summary>
	/// dgt chooses the counter: 1 uses curdata[0], 2 uses curdata[1] and 3 uses curdata[2]. The
	/// limit is taken from slot i, not from the type. Any other type leaves willsend[i] at 0 and
	/// gives 0.
	/// </summary>
	private int BCControllGoals(int dgt, int i)
	{
		switch(dgt)
		{
		//tap
		case 1:
			willsend[i]=curdata[0];
			if(curdata[0]>=limit[i])
			{return 1;}
			break;
			//time
		case 2:
			willsend[i]=curdata[1];
			if(curdata[1]>=limit[i])
			{return 1;}
			break;
			//hit
		case 3:
			willsend[i]=curdata[2];
			if(curdata[2]>=limit[i])
			{return 1;}
			break;
		}
		return 0;
	}
	
	/// <summary>
	/// The resource name ends with the stored "lisanid" int. Each child of the scene0 root gives
	/// one record from its first five child nodes, read in order as tag, limit, gift, giftCnt and
	/// type.
	/// </summary>
	private void BCSetDailyMission()
	{
		int daygoalstart = GetDGDate();
		
		int lisan = PlayerPrefs.GetInt("lisanid");
		TextAsset myTXTXTemp =(TextAsset) Resources.Load("daily/goals"+lisan, typeof(TextAsset));
		
		XmlDocument xdoc = new XmlDocument();
		xdoc.LoadXml(myTXTXTemp.text);
		XmlNodeList nodelist = xdoc.SelectNodes("/scene0");
		int cnt=0;
		
		// This first pass only counts the records, so the arrays can be given their sizes.
		foreach (XmlNode ws in nodelist.Item(0)){
			cnt++;
		}
		
		tag = new string[cnt];
		limit = new int[cnt];
		gift = new int[cnt];
		giftCnt = new int[cnt];
		dgtypes = new int [cnt];
		
		int l =0;
		
		foreach (XmlNode goal in nodelist.Item(0)){
			
			try{ 
				tag[l]= goal.ChildNodes.Item(0).InnerText;
				limit[l]=int.Parse(goal.ChildNodes.Item(1).InnerText);
				gift[l]=int.Parse(goal.ChildNodes.Item(2).InnerText);
				giftCnt[l]=int.Parse(goal.ChildNodes.Item(3).InnerText);
				dgtypes[l]=int.Parse(goal.ChildNodes.Item(4).InnerText);
				l++;
			} catch (XmlException){}
		}
		
		string willsave2 = string.Empty;
		
		
		for(int j=0; j<3; j++)
		{
			// This needs at least daygoalstart+3 records. For example, a day offset of 2 gives
			// start 6, so records 6, 7 and 8 are saved as 15 fields.
			willsave2 = willsave2 +tag[(daygoalstart)+j]+";"+limit[(daygoalstart)+j]+";"+gift[(daygoalstart)+j]+";"+giftCnt[(daygoalstart)+j]+";"+dgtypes[(daygoalstart)+j]+";";
		}
		PlayerPrefs.SetString("willsave", willsave2);
		// Cuts tag, limit, gift and giftCnt down to the three chosen records.
		BCRepArray(willsave2);
	}
	
	private void BCSaveFirstDate()
	{
		// Days are counted from the year 1, so every calendar day is a new day.
		int now = (System.DateTime.Now.Date - System.DateTime.MinValue).Days;
		int thisday = PlayerPrefs.GetInt("thisday");
		if(thisday!=now)
		{
			thisday=now;
			PlayerPrefs.SetInt("thisday", now);
			PlayerPrefs.SetString("dgtaken", string.Empty);
			PlayerPrefs.SetString("willsave", string.Empty);
			PlayerPrefs.SetString("currentdaily", string.Empty);
			PlayerPrefs.SetString("dgveri", string.Empty);
		}
	}
	
	private int GetDGDate()
	{
		// The offset is counted from the stored "dailyfd" day-of-year value.
		int ddate = PlayerPrefs.GetInt("dailyfd");
		int now = System.DateTime.Now.DayOfYear;
		int difference = now - ddate;
		// Adding 7 before the second modulo keeps the result in 0..6 when the difference is
		// negative. For example, now=2 and ddate=10 give -8 % 7 = -1, and (-1+7) % 7 = 6, so the
		// start is 18.
		int daily = ((difference % 7) + 7) % 7;
		int daygoalstart = daily*3;
		return daygoalstart;
	}
	
	
	/// <summary>
	/// At least one goal must be in state 1, because its index is used for the cups sprite and the
	/// tag.
	/// </summary>
	public void OneGoalCompleted()
	{
		int which = WhichGoal();
		dgcod.Find("bg").Find("cup").GetComponent<Image>().sprite=cups[which];
		dgcod.Find("bg").Find("tag").GetComponent<Text>().text=tag[which];
		dgcod.gameObject.SetActive(true);
		StartCoroutine(BCCloseDownBar());
	}
	
	private int WhichGoal()
	{
		string taken = PlayerPrefs.GetString("dgtaken");
		int [] tkn = IntArrayParse(taken, 3);
		int [] hav = new int[3];
		for(int i=0; i<hav.Length; i++)
		{
			hav[i]=tkn[i];
			// Only the first goal in state 1 is moved to 2 and saved, so each completed goal shows
			// its banner once.
			if(hav[i]==1)
			{
				tkn[i]=2;
				taken = tkn[0]+";"+tkn[1]+";"+tkn[2]+";";
				PlayerPrefs.SetString("dgtaken", taken);
				return i;
			}
		}
		return -1;
	}
	
	IEnumerator BCCloseDownBar()
	{
		yield return new WaitForSeconds(2);
		dgcod.gameObject.SetActive(false);
	}
	
	private string [] BCDataParse(string data)
	{
		string [] container = new string [6];
		int i=0;
		string curdata=string.Empty;
		for (int l=0; l<data.Length; l++)
		{
			if(!data.Substring(l,1).Equals(";"))
			{
				curdata = curdata+data.Substring(l,1);
			}
			else
			{
				container[i]=curdata;
				curdata=string.Empty;
				i++;
			}
		}
		return container;
	}
	
	/// <summary>
	/// Each ';' closes one field, and any text after the last ';' is ignored. An empty string gives
	/// all zeros, and "4;0;9;" gives {4,0,9}.
	/// </summary>
	private int [] IntArrayParse(string data, int length)
	{
		int [] container = new int [length];
		int i=0;
		string curdata=string.Empty;
		for (int l=0; l<data.Length; l++)
		{
			if(!data.Substring(l,1).Equals(";"))
			{
				curdata = curdata+data.Substring(l,1);
			}
			else
			{
				container[i]=int.Parse(curdata);
				curdata=string.Empty;
				i++;
			}
		}
		return container;
	}
	
	/// <summary>
	/// Field i goes to record i/5 at position i%5, so fields 5 to 9 fill index 1. dgtypes is not
	/// created again here and keeps its loaded length; only its first three entries are
	/// overwritten.
	/// </summary>
	private void BCRepArray(string data)
	{
		string [] container = StringArrayParse(data , 15);
		tag = new string[3];
		limit =new int[3];
		gift= new int[3];
		giftCnt = new int[3];
		int hold=0;
		for (int i=0; i<container.Length; i++)
		{
			if(i%5==0)
			{
				tag[hold]=container[i];
			}
			else if(i%5==1)
			{
				limit[hold]=int.Parse(container[i]);
			}
			else if(i%5==2)
			{
				gift[hold]=int.Parse(container[i]);
			}
			else if(i%5==3)
			{
				giftCnt[hold]=int.Parse(container[i]);
			}
			else if(i%5==4)
			{
				dgtypes[hold]=int.Parse(container[i]);
				hold++;
			}
		}
	}
	
	/// <summary>
	/// Splits the same way as IntArrayParse but keeps each field as a string.
	/// </summary>
	private string [] StringArrayParse(string data, int length)
	{
		string [] container = new string [length];
		int i=0;
		string curdata=string.Empty;
		for (int l=0; l<data.Length; l++)
		{
			if(!data.Substring(l,1).Equals(";"))
			{
				curdata = curdata+data.Substring(l,1);
			}
			else
			{
				container[i]=curdata;
				curdata=string.Empty;
				i++;
			}
		}
		return container;
	}
}
