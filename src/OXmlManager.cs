/*
 * Builds a level chunk from an XML layout, then reveals its pieces one at a time as refpoint nears
 * them. OnEnable retextures the mission template first, and only then does BCGetObjects parse the
 * layout named after this object. BCSetObjects then clones child templates into place and destroys
 * the templates, so the clones carry the mission texture and tag. Update runs every eighth frame
 * and stays idle while the chunk is beyond 6144 units. After that it activates the first inactive
 * child within 3072 units, turning "isos" holders into a mission object or a pickup once their
 * timers have passed, measured in rounded seconds since level load.
 */
using UnityEngine;
using System.Xml;

public class OXmlManager : MonoBehaviour {

	public Transform refpoint; // use the player transform
	/// <summary>
	/// Rounded level time after which the next "isos" holder may become a pickup.
	/// </summary>
	private int aocreatime;

	private int isMMode;
	private int cat;
	private string[] etags;
	private Vector3[] obpos;
	private float[] oscales;
	/// <summary>
	/// 1 while the chunk is farther than 6144 units from refpoint; reveals wait until it comes
	/// within range.
	/// </summary>
	private int looker;
	private int aootype;
	//AOS are "MiscellaneousOtherObjects", objects that can be a gem, shield, magnetic, something else etc.
	//defines the type of the aos :)
	private int miscreatime;
	
	void OnEnable(){
		aootype=-1;
		SetMissionImge();
		BCGetObjects();
	}
	void BCGetObjects(){
		
		TextAsset tstAssets = (TextAsset)Resources.Load("labsecond/"+transform.name, typeof(TextAsset));
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(tstAssets.text);
		XmlNodeList nl=doc.SelectNodes("/scene0");
		int iss=0;
		XmlNode node=nl.Item(0);
		etags=new string[node.ChildNodes.Count];
		obpos=new Vector3[etags.Length];
		oscales=new float[etags.Length];
		//Create ObjPrefabs
		foreach(XmlNode chitm in node){
			try{
				// Each row holds a template name, then x, y, z and scale as integers in
				// hundredths, so 150 becomes 1.5. A row that throws XmlException leaves iss
				// unchanged, and the next row fills its slot.
				etags[iss]=chitm.ChildNodes.Item(0).InnerText;
				obpos[iss].x=int.Parse(chitm.ChildNodes.Item(1).InnerText)/100.0f;
				obpos[iss].y=int.Parse(chitm.ChildNodes.Item(2).InnerText)/100.0f;
				obpos[iss].z=int.Parse(chitm.ChildNodes.Item(3).InnerText)/100.0f;
				oscales[iss]=int.Parse(chitm.ChildNodes.Item(4).InnerText)/100.0f;
				iss++;
			}
			catch(XmlException esa){
				
			}
		}
		BCSetObjects();
	}
	void SetMissionImge(){
		isMMode=0;
		
		string cmis=PlayerPrefs.GetString("curmission");
		if(cmis==null || cmis.Equals(string.Empty)){
			return;
		}
		// A field is stored only when a ';' is met, so the stored mission needs a trailing ';':
		// "a;b;3;" gives mission id 3.
		string[] bitts=BCDataParse(cmis,3);
		int misid=int.Parse(bitts[2]);
		switch(misid){
		case 1:case 2:case 3:case 4:
			Transform oTrans=transform.Find("isos");
			oTrans.Find("mo").Find("imge").transform.renderer.material.mainTexture=(Texture)Resources.Load("misimage/"+misid,typeof(Texture));
			oTrans.Find("mo").tag="laptop";
			isMMode=1;
			break;
		}

		miscreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+16;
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
	
	void BCSetObjects(){
		// Template names are captured before cloning, because the clones join the same parent and
		// the final loop must destroy only the originals.
		string[] cnames=new string[transform.childCount];
		int seta=0;
		foreach(Transform child in transform){
			cnames[seta]=child.name;
			seta++;
		}
		for(int iss=0;iss<etags.Length;iss++){
			Transform prefa=transform.Find(etags[iss]);
			Transform obAso=(Transform)Instantiate(prefa,
			                                       new Vector3(0,0,0),Quaternion.identity);
			obAso.parent=prefa.parent;
			obAso.localPosition=obpos[iss];
			obAso.localRotation=prefa.localRotation;
			if(etags[iss].Equals("hill")){
				obAso.localScale=new Vector3(1.32f,1.32f,1.32f);
				obAso.gameObject.SetActive(true);
				// Hill clones get a fixed 1.32 scale, and their parsed scale is passed to
				// BCSetHill as the hill count.
				obAso.SendMessage("BCSetHill",(int)oscales[iss]);
			}
			else{
				// An XML scale of -100 parses to -1 and mirrors the piece along z; any other value
				// gives unit scale.
				if(oscales[iss]==-1){
					obAso.localScale=new Vector3(1,1,-1);
				}
				else{
					obAso.localScale=new Vector3(1,1,1);
				}
			}
		}
		for(int coua=0;coua<cnames.Length;coua++){
			Destroy(transform.Find(cnames[coua]).gameObject);
		}
		// Integer Random.Range excludes its max, so the first pickup is due 16 to 31 seconds from
		// now.
		aocreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+Random.Range(16,32);
		CalculateDis();
	}
	void CalculateDis(){
		int dd=(int)Vector3.Distance(transform.position,refpoint.position);
		if(Mathf.Abs(dd)>6144){
			looker=1;
		}
	}
	void Update () {
		cat++;
		if(cat%8==0){
			cat=0;
			if(looker==1){
				int dd=(int)Vector3.Distance(transform.position,refpoint.position);
				// When the chunk comes back into range, both timers restart from now, so pickups
				// are not due the moment it arrives.
				if(Mathf.Abs(dd)<6144){
					if(isMMode==1){
						miscreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+16;
					}
					aocreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+Random.Range(16,32);
					looker=0;
				}
			}
			else{
				// The break activates at most one child per check. When neither timer has passed,
				// an "isos" holder is shown with all its children.
				foreach(Transform ch0 in transform){
					if(!ch0.gameObject.activeSelf){
						int dd=(int)Vector3.Distance(ch0.position,refpoint.position);
						if(Mathf.Abs(dd)<3072){
							if(isMMode==1 && ch0.tag.Equals("isos") && miscreatime<Mathf.Round(Time.timeSinceLevelLoad)){
								BCSetMissionOtherObject(ch0);
							}
							else if(aocreatime<Mathf.Round(Time.timeSinceLevelLoad) && ch0.tag.Equals("isos")){
								BCSetAObject(ch0);
							}
							
							ch0.gameObject.SetActive(true);
							break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Removes visible non-hill pieces within 1280 units of the player, clearing the path after a
	/// continue.
	/// </summary>
	public void BCFroClear(){
		foreach(Transform ch0 in transform){
			if(!ch0.tag.Equals("hill") && ch0.gameObject.activeSelf){
				int dd=(int)Vector3.Distance(ch0.position,refpoint.position);
				if(Mathf.Abs(dd)<1280){
					Destroy(ch0.gameObject);
				}
			}
		}
	}
	void BCSetMissionOtherObject(Transform obj){
		// All children except the mission object are removed, and the next mission holder is due
		// 16 seconds later.
		foreach(Transform tre in obj){
			if(!tre.name.Equals("mo")){
				Destroy(tre.gameObject);
			}
		}
		Transform adi=obj.Find("mo");
		
		adi.gameObject.SetActive(true);
		miscreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+16;
	}
	
	void BCSetAObject(Transform obj){
		foreach(Transform tre in obj){
			if(!tre.name.Equals("ao")){
				Destroy(tre.gameObject);
			}
		}
		Transform adi=obj.Find("ao");
		// The roll is 0 to 2. If it matches the type held in BCTouchManager.objtyp, it is moved: a
		// previous 0 or 1 becomes 2, and a previous 2 becomes 0. For example, previous 1 with roll
		// 1 gives shield.
		int ranary=Random.Range(0,3);
		int hwc=PlayerPrefs.GetInt("hwmny");
		int aocr=PlayerPrefs.GetInt("aokind");
		int ntgobj=BCTouchManager.objtyp;
		if(ranary==ntgobj){
			if(ntgobj<2){
				ranary=2;
			}
			else if(ntgobj>0){
				ranary=0;
			}
		}
		ntgobj=ranary;
		switch(ntgobj){
		case 0:adi.tag="miso";//misile
			adi.Find("imge").transform.renderer.material.mainTexture=
				(Texture)Resources.Load("misimage/"+adi.tag,typeof(Texture));
			break;
		case 1:adi.tag="magn";//magnetic
			adi.Find("imge").transform.renderer.material.mainTexture=
				(Texture)Resources.Load("misimage/"+adi.tag,typeof(Texture));
			break;
		case 2:adi.tag="shid";//shield
			adi.Find("imge").transform.renderer.material.mainTexture=
				(Texture)Resources.Load("misimage/"+adi.tag,typeof(Texture));
			break;
		case 3:adi.tag="ogem";//gem
			adi.Find("imge").transform.renderer.material.mainTexture=
				(Texture)Resources.Load("misimage/"+adi.tag,typeof(Texture));
			break;
		case 4:adi.tag="spto";//speedII
			adi.Find("imge").transform.renderer.material.mainTexture=
				(Texture)Resources.Load("misimage/"+adi.tag,typeof(Texture));
			break;
		}
		// The type is stored back so the next call avoids repeating it, and the aokind counter in
		// PlayerPrefs counts the pickups made.
		BCTouchManager.objtyp=ntgobj;

		aocr++;
		PlayerPrefs.SetInt("aokind",aocr);
		adi.gameObject.SetActive(true);
		// Later pickups are spaced 24 to 31 seconds apart.
		aocreatime=(int)Mathf.Round(Time.timeSinceLevelLoad)+Random.Range(24,32);
	}
}
