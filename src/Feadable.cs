/*
 * Builds a section from an XML layout in Resources/hangar named after this object: each entry
 * clones a named child template at an x offset and may tune the clone by its code. Loading,
 * cloning, the objs rename and the removal of still-inactive children run as one chain from
 * OnEnable, so templates are discarded only after their clones exist and are active.
 */
using UnityEngine;
using System.Xml;

public class Feadable : MonoBehaviour {

	void OnEnable(){
		BCGetObjects();
	}
	void BCGetObjects(){
		TextAsset rdata = (TextAsset)Resources.Load("hangar/"+transform.name, typeof(TextAsset));
		XmlDocument xmldoc = new XmlDocument(); 
		xmldoc.LoadXml(rdata.text);
		XmlNodeList main = xmldoc.SelectNodes("/scene0");
		int xcont = 0;
		XmlNode nodespawn = main.Item(0);
		etags = new string[nodespawn.ChildNodes.Count];
		xpos = new float[etags.Length];
		cods = new int[etags.Length];
		foreach(XmlNode node1 in nodespawn){
			try{
				etags[xcont] = node1.ChildNodes.Item(0).InnerText;
				// Offsets are stored in hundredths: "250" gives x = 2.5.
				xpos[xcont]  = int.Parse(node1.ChildNodes.Item(1).InnerText)/100.0f;
				cods[xcont]  = int.Parse(node1.ChildNodes.Item(2).InnerText);
				xcont ++;
			}catch(XmlException ){}
		}
		BCSetObjects();
	}
	void BCSetObjects(){
		for(int i=0 ; i<etags.Length ; i++){
			Transform model = transform.Find(etags[i]);
			Transform bob = (Transform)Instantiate(model,new Vector3(0,0,0),Quaternion.identity);
			bob.parent = model.parent ;
			bob.localPosition = new Vector3(xpos[i],0,0);
			bob.localRotation = model.localRotation ;
			bob.localScale = new Vector3(1,1,1);
			bob.gameObject.isStatic = true;
			bob.gameObject.SetActive(true);
			// grnd clones receive their code through HType; sbrk clones use it as z-scale, and a
			// code of -1 also turns their smk child 180 degrees.
			if(etags[i].Equals("grnd")){
				bob.SendMessage("HType",cods[i]);
			} else if(etags[i].Equals("sbrk")){
				bob.localScale = new Vector3(1,1,cods[i]);
				if(cods[i] == -1){
					bob.Find("grpd").Find("smk").localEulerAngles = new Vector3(0,180,0);
				}
			}
		}
		BCCreateObjs();
	}
	void BCCreateObjs(){
		Transform objs = transform.Find("objs");
		string myname = transform.name ;
		int myz = Random.Range(0,2);
		if(objs != null){
			// The name becomes objs + this object's last name character + 0 or 1, since the
			// integer Random.Range excludes its upper bound.
			objs.name = "objs" + myname.Substring(myname.Length-1,1) + myz;
			objs.gameObject.SetActive(true);
		}
		BCClearDis();
	}
	void BCClearDis(){
		foreach (Transform child in transform){
			// Templates left inactive are destroyed here; the clones were activated above and
			// survive.
			if(!child.gameObject.activeSelf){
				Destroy(child.gameObject);
			}
		}
	}
	void BCClearTbrks(){
		foreach (Transform child in transform){
			// Only the first tbrk(Clone) is examined; the break runs whether or not it was within
			// 2048 units and was sent SetFloo.
			if(child.gameObject.name.Equals("tbrk(Clone)")){
				int dis = (int)Vector3.Distance(child.position,Camera.main.transform.position);
				if(Mathf.Abs(dis) < 2048){
					child.SendMessage("SetFloo");
				}
				break;
			}
		}
	}
	string[] etags;
	float[] xpos;
	int[] cods;
}
