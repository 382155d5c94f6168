/*
 * Builds an indoor area from an XML layout. Each child of the scene0 root gives the name of a
 * child object to clone, with x, y, z and a uniform scale. Each clone goes under the original's
 * parent with the original's rotation and is marked static, and the second-to-last clone is tagged
 * endof. Finally all direct children are activated.
 */
using System;
using UnityEngine;
using System.Xml;

[Serializable]
public class BCiDAreaManager : MonoBehaviour
{
	
	private string[] etags;
	private Vector3[] obpos;
	private float[] oscales;
	
	void Start () {
		BCGetObjects();
	}
	
	private void BCGetObjects(){

		// Nesnelerle ilgilenmek ancak bunla bir ded arref sorunu yasanabilir
		TextAsset fdata = (TextAsset)Resources.Load("indoor/idarea",typeof(TextAsset)); //hedef xml file u bulur
		XmlDocument xmlDoc = new XmlDocument(); // XmlDocument olusturulmasi
		// Keeps the parser from resolving external resources.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(fdata.text); // Xml yuklemesi yapar
		XmlNodeList fileNodes = xmlDoc.SelectNodes("/scene0"); // Xml den node lari cekiyor
		int elmlen = 0;
		XmlNode thiss = fileNodes.Item(0);
		
		etags=new string[thiss.ChildNodes.Count];
		obpos=new Vector3[etags.Length];
		oscales=new float[etags.Length];
		
		foreach (XmlNode item in thiss) {
			// Only XmlException is caught; a value that is not a number makes int.Parse throw out
			// of Start.
			try{
				etags[elmlen]=item.ChildNodes.Item(0).InnerText;
				// Values are stored in hundredths: 250 gives 2.5.
				obpos[elmlen].x = int.Parse(item.ChildNodes.Item(1).InnerText)/100f;
				obpos[elmlen].y = int.Parse(item.ChildNodes.Item(2).InnerText)/100f;
				obpos[elmlen].z = int.Parse(item.ChildNodes.Item(3).InnerText)/100f;
				oscales[elmlen] = int.Parse(item.ChildNodes.Item(4).InnerText)/100f;
				elmlen++;
			}catch(XmlException){
			}
		}
		
		BCSetObjects();
	}
	
	private void BCSetObjects(){
		for(int i=0; i < etags.Length;i++){
			Transform gmz = transform.Find(etags[i]);
			Transform ist = (Transform)Transform.Instantiate(gmz,new Vector3(0,0,0),Quaternion.identity);
			ist.parent = gmz.parent;
			ist.localPosition=obpos[i];
			ist.localRotation=gmz.localRotation; 
			ist.localScale = new Vector3(oscales[i],oscales[i],oscales[i]);
			ist.gameObject.isStatic=true;
			if(i==etags.Length-2){
				ist.tag="endof";
			}
		}
		BCAllOfThem();
	}
	
	private void BCAllOfThem(){
		foreach(Transform etk in transform){
			etk.gameObject.SetActive(true);
		}
	}
}
