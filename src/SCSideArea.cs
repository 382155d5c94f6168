/*
 * Builds static side pieces once at start from "labsecond/sa". It reads only each row's template
 * name and x, so every clone sits at local y and z of 0. The templates stay in place and are
 * activated along with the clones.
 */
using UnityEngine;
using System.Xml;

public class SCSideArea : MonoBehaviour {
	
	
	private string[] etags;
	private Vector3[] obpos;
	
	void Start(){
		BCGetObjects();
	}
	void BCGetObjects(){
		
		TextAsset tstAssets = (TextAsset)Resources.Load("labsecond/sa", typeof(TextAsset));
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(tstAssets.text);
		XmlNodeList nl=doc.SelectNodes("/scene0");
		int iss=0;
		XmlNode node=nl.Item(0);
		etags=new string[node.ChildNodes.Count];
		obpos=new Vector3[etags.Length];
		//Create ObjPrefabs
		foreach(XmlNode chitm in node){
			try{
				etags[iss]=chitm.ChildNodes.Item(0).InnerText;
				// x is stored in hundredths, so 4800 becomes 48.
				obpos[iss].x=int.Parse(chitm.ChildNodes.Item(1).InnerText)/100.0f;
				iss++;
			}
			catch(XmlException esa){
				
			}
		}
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
			// "lb" pieces keep unit scale, while all others get a z scale of -1, mirroring them
			// across local z.
			if(etags[iss].Equals("lb"))
				obAso.localScale=new Vector3(1,1,1);
			else
				obAso.localScale=new Vector3(1,1,-1);
			obAso.gameObject.isStatic=true;
		}
		BCAllOfThem();
	}
	void BCAllOfThem(){
		foreach(Transform chara in transform){
			chara.gameObject.SetActive(true);
		}
	}
}
