/*
 * Builds scenery once at start from the "labsecond/rfa" layout. Each XML row names a child
 * template, which is cloned beside it at the row's position with a uniform scale and marked
 * static. Every child, templates included, is then activated.
 */
using UnityEngine;
using System.Xml;

public class RightSideArea : MonoBehaviour {
	
	private string[] etags;
	private Vector3[] obpos;
	private float[] oscales;
	
	void Start(){
		BCGetObjects();
	}
	void BCGetObjects(){
		
		TextAsset tstAssets = (TextAsset)Resources.Load("labsecond/rfa", typeof(TextAsset));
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
				etags[iss]=chitm.ChildNodes.Item(0).InnerText;
				// Values are integers in hundredths: a scale of 250 gives a uniform 2.5, and an x
				// of -1200 gives -12.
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
	void BCSetObjects(){
		for(int iss=0;iss<etags.Length;iss++){
			Transform prefa=transform.Find(etags[iss]);
			Transform obAso=(Transform)Instantiate(prefa,
			                                       new Vector3(0,0,0),Quaternion.identity);
			obAso.parent=prefa.parent;
			obAso.localPosition=obpos[iss];
			obAso.localRotation=prefa.localRotation;
			obAso.localScale=new Vector3(oscales[iss],oscales[iss],oscales[iss]);
			obAso.gameObject.isStatic=true;
		}
		// Templates are not removed here, so BCAllOfThem activates them along with the clones.
		BCAllOfThem();
	}
	void BCAllOfThem(){
		foreach(Transform chara in transform){
			chara.gameObject.SetActive(true);
		}
	}
}
