/*
 * Builds a section from an XML layout in Resources/hangar, then reveals its objects one at a time
 * as they come within 2560 units of refpoint. When the stored mission id is 1 to 4, the isos
 * template gets that mission's image. One isos object revealed after the shared
 * HFeadManager.misstime becomes the mission marker, but only while HBlurlyManager.missok is not
 * yet 1.
 */
using UnityEngine;
using System.Xml;

public class HBluelyObjs : MonoBehaviour {
	public Transform refpoint ;
	// Use this for initialization
	
	void OnEnable(){
		// This call must come before BCGetObjects, because isos is edited before it is cloned and
		// its clones carry the image and the laptop tag.
		SetMissionImge();
		BCGetObjects();
	}

	void BCGetObjects(){
		TextAsset data = (TextAsset)Resources.Load("hangar/"+transform.name, typeof(TextAsset));
		XmlDocument xmldoc = new XmlDocument(); 
		xmldoc.LoadXml(data.text);
		XmlNodeList main_nodes = xmldoc.SelectNodes("/scene0");
		int xcont = 0;
		XmlNode nodespawn = main_nodes.Item(0);
		tags = new string[nodespawn.ChildNodes.Count];
		poss = new Vector3[tags.Length];
		cds  = new int[tags.Length];
		foreach(XmlNode node1 in nodespawn){
			try{
				tags[xcont] = node1.ChildNodes.Item(0).InnerText;
				// Coordinates are in hundredths: 150, -20, 300 gives (1.5, -0.2, 3).
				poss[xcont].x = int.Parse(node1.ChildNodes.Item(1).InnerText)/100.0f;
				poss[xcont].y = int.Parse(node1.ChildNodes.Item(2).InnerText)/100.0f;
				poss[xcont].z = int.Parse(node1.ChildNodes.Item(3).InnerText)/100.0f;
				cds[xcont] = int.Parse(node1.ChildNodes.Item(4).InnerText);
				xcont ++;
			}catch(XmlException ){}
		}
		BCSetObjects();
	}

	void BCSetObjects(){
		// Child names are recorded before cloning, so only the original templates are destroyed.
		// Clones keep their template's active state and wait for Update to show them.
		string[] tbss = new string[transform.childCount];
		int cond = 0 ;
		foreach (Transform child in transform){
			tbss[cond] = child.name;
			cond++;
		}
		for(int i=0 ; i<tags.Length ; i++){
			Transform model = transform.Find(tags[i]);
			Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
			bob.parent = model.parent ;
			bob.localPosition = poss[i];
			bob.localRotation = model.localRotation ;
			bob.localScale = new Vector3(1,1,1);
			bob.gameObject.isStatic = true;
			if(tags[i].Equals("box")){
				bob.localScale = new Vector3(1,1,cds[i]);
			}
		}
		for(int i=0 ; i<tbss.Length ; i++){
			Destroy(transform.Find(tbss[i]).gameObject);
		}
		CalculateDis();
	}
	void CalculateDis(){
		int dis = (int)Vector3.Distance(transform.position,refpoint.position);
		// A section created more than 6144 units from refpoint waits in looker mode until it comes
		// closer.
		if(Mathf.Abs(dis) > 6144){
			looker = 1 ;
		}
	}
	int looker ;
	int cat ;
	void Update () {
		cat ++ ;
		if(cat % 4 == 0){
			cat = 0 ;
			if(looker == 1){
				int dis = (int)Vector3.Distance(transform.position,refpoint.position);
				if(Mathf.Abs(dis) < 6144){
					if(isMMode == 1){
						// In mission mode, coming into range pushes the marker time 8 seconds
						// ahead.
						HFeadManager.misstime = (int)Mathf.Round(Time.timeSinceLevelLoad) + 8 ;
					}
					looker = 0 ;
				}
				return ;
			}
			foreach (Transform child in transform){
				if(!child.gameObject.activeSelf){
					int dis = (int)Vector3.Distance(child.position,refpoint.position);
					// At most one inactive child is activated per check, and checks run every 4th
					// frame.
					if(Mathf.Abs(dis) < 2560){
						if(isMMode == 1){
							if(child.tag.Equals("isos") && HFeadManager.misstime < Mathf.Round(Time.timeSinceLevelLoad)){
								BCSetMissionOtherObject(child);
							}
						}
						child.gameObject.SetActive(true);
						break;
					}
				}
			}
		}
	}
	void BCSetMissionOtherObject(Transform obj){
		if(HBlurlyManager.missok == 1){
			return ;
		}
		// missok is a once-flag: the first qualifying isos keeps only its mo child, and misstime
		// moves 16 seconds ahead.
		HBlurlyManager.missok = 1 ;
		foreach (Transform child in obj){
			if(!child.name.Equals("mo")){
				Destroy(child.gameObject);
			}
		}
		Transform myimge = obj.Find("mo");
		myimge.gameObject.SetActive(true);
		HFeadManager.misstime = (int)Mathf.Round(Time.timeSinceLevelLoad) + 16 ;
	}
	private int isMMode ;
	void SetMissionImge(){
		isMMode = 0; 
		string curmis = PlayerPrefs.GetString("curmission");
		// With no saved mission, mission mode stays off.
		if(curmis == null || curmis.Equals(string.Empty)){
			return ;
		}
		string[] data = BCDataParse(curmis,3);
		int misid = int.Parse(data[2]);
		switch(misid){
		case 1:
		case 2:
		case 3:
		case 4:
			Transform myiconp = transform.Find("isos");
			myiconp.Find("mo").Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + misid,typeof(Texture));
			myiconp.Find("mo").tag = "laptop";
			isMMode = 1 ;
			break;
		}
	}
	/// <summary>
	/// Splits on ';' and stores only segments that end with a ';': "a;b;3;" gives ["a", "b", "3"].
	/// Field 2 is the mission id.
	/// </summary>
	string[] BCDataParse(string data,int length){
		string[] hlp = new string[length] ;
		int cond = 0 ;
		string ndt = string.Empty ;
		for(int i=0 ; i<data.Length ; i++){
			if(!data.Substring(i,1).Equals(";")){
				ndt += data.Substring(i,1);
			} else {
				hlp[cond] = ndt ;
				ndt = string.Empty ;
				cond ++;
			}
		}
		return hlp ;
	}
	string[] tags;
	Vector3[] poss;
	int[] cds;
}
