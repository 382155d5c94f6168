/*
 * Lays out the "labsecond/scobjs" object set on each enable, then reveals pieces as the main
 * camera approaches. OnEnable sets the mission texture, clones templates and activates hill clones
 * at once, then deletes children lying below local z -3072. Every eighth frame, Update activates
 * the first inactive child within 3072 units. When mission mode is on and its timer has passed, an
 * "isos" holder is first pruned down to its mission object.
 */
using UnityEngine;
using System.Xml;

public class SecLabObjManager : MonoBehaviour {
	private int xsetid;
	private int isMMode;//MissionMode

	private int[] rarray;
	private string[] etags;
	private Vector3[] obpos;
	private int[] icnt;
	private int setcnt;
	private int cat;
	private int miscreatime;
	
	void OnEnable(){
		BCRanArray();
		SetMissionImge();
		BCGetObjects(0);
		// This runs after cloning, so clones placed below z -3072 are deleted too; Destroy takes
		// effect at the end of the frame.
		BCClearNoInstance();
	}
	public void BCClearNoInstance(){
		foreach(Transform chain in transform){
			Vector3 ac=chain.localPosition;
			if(ac.z<-3072){
				Destroy(chain.gameObject);
			}
		}
	}
	void BCRanArray(){
		rarray=new int[1];
	}
	void BCGetObjects(int cou){
		TextAsset tstAssets = (TextAsset)Resources.Load("labsecond/scobjs", typeof(TextAsset));
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(tstAssets.text);
		XmlNodeList nl=doc.SelectNodes("/scene0");
		int iss=0;
		XmlNode node=nl.Item(0);
		etags=new string[node.ChildNodes.Count];
		obpos=new Vector3[etags.Length];
		icnt=new int[etags.Length];
		//Create ObjPrefabs
		foreach(XmlNode chitm in node){
			try{
				etags[iss]=chitm.ChildNodes.Item(0).InnerText;
				// setcnt is never reset, so each load shifts x by another 280: on the second
				// enable, a row x of 500 lands at 280 + 5 = 285. The fifth value is a raw count,
				// not hundredths.
				obpos[iss].x=setcnt*280+int.Parse(chitm.ChildNodes.Item(1).InnerText)/100.0f;
				obpos[iss].y=int.Parse(chitm.ChildNodes.Item(2).InnerText)/100.0f;
				obpos[iss].z=int.Parse(chitm.ChildNodes.Item(3).InnerText)/100.0f;
				icnt[iss]=int.Parse(chitm.ChildNodes.Item(4).InnerText);
				iss++;
			}
			catch(XmlException esa){
				
			}
		}
		setcnt++;
		BCSetObjects();
	}
	void BCSetObjects(){
		for(int iss=0;iss<etags.Length;iss++){
			Transform prefa=transform.Find(etags[iss]);
			Transform obAso=(Transform)Instantiate(prefa,
			                                       new Vector3(0,0,0),Quaternion.identity);
			obAso.parent=prefa.parent;
			obAso.localPosition=obpos[iss];
			obAso.localRotation=prefa.localRotation;
			obAso.localScale=new Vector3(1,1,1);
			// Only idhill clones are activated here; other clones keep the template's active state
			// and wait for Update.
			if(etags[iss].Equals("idhill")){
				obAso.gameObject.SetActive(true);
				obAso.SendMessage("BCSetHill",icnt[iss]);
			}
		}
	}
	void SetMissionImge(){
		isMMode=0;
		
		string cmis=PlayerPrefs.GetString("curmission");
		if(cmis==null || cmis.Equals(string.Empty)){
			return;
		}
		string[] bitts=BCDataParse(cmis,3);
		int misid=int.Parse(bitts[2]);
		switch(misid){
		case 1:case 2:case 3:case 4:
			Transform oTrans=transform.Find("isos");
			// Here the texture goes on "mo" itself, no tag is changed, and the first mission
			// holder is due 8 seconds after this call.
			oTrans.Find("mo").transform.renderer.material.mainTexture=(Texture)Resources.Load("misimage/"+misid,typeof(Texture));
			isMMode=1;
			break;
		}

		miscreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+8;
	}
	
	void BCSetMissionOtherObject(Transform obj){
		foreach(Transform tre in obj){
			if(!tre.name.Equals("mo")){
				Destroy(tre.gameObject);
			}
		}
		Transform adi=obj.Find("mo");
		
		adi.gameObject.SetActive(true);
		// Integer Random.Range excludes 10, so the next holder is due 6 to 9 seconds later.
		miscreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+Random.Range(6,10);
	}

	
	void Update () {
		cat++;
		if(cat%8==0){
			cat=0;
			foreach(Transform chara in transform){
				if(!chara.gameObject.activeSelf){
					int dd=(int)Vector3.Distance(chara.position,Camera.main.transform.position);
					
					if(Mathf.Abs(dd)<3072){
						if( isMMode==1 && chara.tag.Equals("isos") && miscreatime<Mathf.Round(Time.timeSinceLevelLoad)){
							
							BCSetMissionOtherObject(chara);
						}
						chara.gameObject.SetActive(true);
						break;
					}
				}
			}
		}
	}
	public void BCPlayEffect(){
		// Plays the AudioSource on this object, which must have one.
		audio.Play();	
	}
	public void BCFroClear(){
		foreach(Transform chara in transform){
			if(chara.tag.Equals("hill"))
                continue;
            if(!chara.gameObject.activeSelf)
                continue;
            int dd=(int)Vector3.Distance(chara.position,Camera.main.transform.position);
            if(Mathf.Abs(dd)<1280){
                Destroy(chara.gameObject);      
            }
            
		}
	}
	string[] BCDataParse(string data,int length){
		string[] ma=new string[length];
		int ppo=0;
		string saw=string.Empty;

		for(int cou=0;cou<data.Length;cou++){
			if(!data.Substring(cou,1).Equals(";"))
				saw+=data.Substring(cou,1);
			else{
				ma[ppo]=saw;
				saw=string.Empty;
				ppo++;
			}
		}
		return ma;
	}
}
