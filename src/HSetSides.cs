/*
 * On enable, loads the XML text asset at "hangar/" plus this object's name from Resources. Each
 * child of the root "scene0" element names a template child to clone, with its X position, Z scale
 * and a code. The four arrays are parallel, indexed by entry, and laspos records where the last
 * clone landed. PastOfBluely and PastOfHele arrive later by message. They extend the run beyond
 * the last XML entry in fixed steps, and add another piece only while the newest one is still
 * beyond a distance threshold from a target object.
 */
using UnityEngine;
using System.Xml;

public class HSetSides : MonoBehaviour{

	/// <summary>
	/// Sized to the number of child nodes under the root, so one slot per entry in every parallel
	/// array.
	/// </summary>
	private string[] etags;
	private float[] xpo;
	private int[] scz;
	private int[] code;
	/// <summary>
	/// World position of the last clone placed by BCSetObjects; the Past methods measure their
	/// starting distance from it.
	/// </summary>
	private Vector3 laspos;

	private void OnEnable(){
		BCGetObjects();
	}

	private void BCGetObjects(){
		TextAsset static0=(TextAsset)Resources.Load("hangar/"+transform.name,typeof(TextAsset));
		XmlDocument xd= new XmlDocument();
		// A null resolver keeps XmlDocument from fetching any external DTD or entity referenced by
		// the asset.
		xd.XmlResolver=null;
		xd.LoadXml(static0.text);
		// Matches only a root element named "scene0"; otherwise Item(0) is null and the next line
		// throws.
		XmlNodeList nodes=xd.SelectNodes("/scene0");
		
		int i=0;
		XmlNode node=nodes.Item(0);
		etags= new string[node.ChildNodes.Count];
		xpo= new float[etags.Length];
		scz=new int[etags.Length];
		code=new int[etags.Length];
		// Fields are read by position (name, X, Z scale, code), not by element name; when an
		// XmlException is caught, i is not advanced, so the next entry reuses that slot and
		// trailing slots keep defaults.
		foreach(XmlNode potNode in node){
			try{
				etags[i]= potNode.ChildNodes.Item(0).InnerText;
				xpo[i]=int.Parse(potNode.ChildNodes.Item(1).InnerText);
				scz[i]=int.Parse(potNode.ChildNodes.Item(2).InnerText);
				code[i]=int.Parse(potNode.ChildNodes.Item(3).InnerText);
				i++;
			}catch(XmlException){
			}
		}
		BCSetObjects();
	}

	private void BCSetObjects(){
		// A tag other than the three handled below is still cloned and parented, but it is neither
		// positioned nor activated.
		for(int i=0;i<etags.Length;i++){
			Transform accs= transform.Find(etags[i]);
			Transform accsIns= (Transform)Instantiate(accs,new Vector3(0f,0f,0f),Quaternion.identity);
			accsIns.parent=accs.parent;

			if(etags[i].Equals("sb0")){
				accsIns.localPosition= new Vector3(xpo[i],0f,0f);
				accsIns.localRotation= accs.localRotation;
				// The Z scale comes from the data, so -1 mirrors the piece across its local Z.
				accsIns.localScale= new Vector3(1f,1f,scz[i]);
				accsIns.gameObject.isStatic=true;
				accsIns.gameObject.SetActive(true);
				accsIns.SendMessage("HSetCode",code[i]);
			}else if(etags[i].Equals("sb1")){
				accsIns.localPosition= new Vector3(xpo[i],4.36f,0f);
				accsIns.localRotation= accs.localRotation;
				accsIns.localScale= new Vector3(1f,1f,scz[i]);
				accsIns.gameObject.isStatic=true;
				accsIns.gameObject.SetActive(true);
				accsIns.SendMessage("HSetCode",code[i]);
			}else if(etags[i].Equals("gree")){
				// The code is a Z offset in hundredths: code 250 gives z 2.5.
				float hy=code[i]/100.0f;
				accsIns.localPosition= new Vector3(xpo[i],0f,hy);
				accsIns.localRotation= accs.localRotation;
				accsIns.localScale= new Vector3(1f,1f,scz[i]);
				accsIns.gameObject.isStatic=true;
				accsIns.gameObject.SetActive(true);
			}
			if(i==(etags.Length-1)){
				laspos = accsIns.position;
			}


		}
	}
	/// <summary>
	/// Always adds one sb0 64 beyond the last XML X with code 1. After that, each later step
	/// measures from the newest piece to "grelly". It adds another sb0 if that distance exceeds
	/// 4096, an sb1 if over 3072 and another sb1 if over 2048, each 64 further on.
	/// </summary>
	private void PastOfBluely(){
		// "grelly" is looked up under this object's grandparent.
		Transform bluely= transform.parent.parent.Find("grelly");
		int xxyy=(int)Vector3.Distance(laspos,bluely.position);
		// Starts from the last entry's data X, not from a clone's position; this needs at least
		// one XML entry.
		float panx=xpo[xpo.Length -1];
		Transform mds1;
		Transform smds1;

		mds1=transform.Find("sb0");
		smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
		smds1.parent=mds1.parent;

		panx += 64f;
		smds1.localPosition= new Vector3(panx,0f,0f);
		smds1.localRotation= mds1.localRotation;
		smds1.localScale= new Vector3(1f,1f,1f);
		smds1.gameObject.isStatic=true;
		smds1.gameObject.SetActive(true);
		smds1.SendMessage("HSetCode",1);

		xxyy=(int)Vector3.Distance(smds1.position,bluely.position);
		if(xxyy > 4096){
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;

			panx += 64f;
			smds1.localPosition= new Vector3(panx,0f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);

		}

		xxyy=(int)Vector3.Distance(smds1.position,bluely.position);
		// e.g. a newest piece 3500 away skips the 4096 step, adds an sb1 here, and is then
		// measured again for the 2048 step.
		if(xxyy > 3072){
			mds1=transform.Find("sb1");
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;
			
			panx += 64f;
			
			smds1.localPosition= new Vector3(panx,4.36f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);
			
			xxyy=(int)Vector3.Distance(smds1.position,bluely.position);

		}

		xxyy=(int)Vector3.Distance(smds1.position,bluely.position);
		if(xxyy > 2048){
			mds1=transform.Find("sb1");
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;
			
			panx += 64f;
			
			smds1.localPosition= new Vector3(panx,4.36f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);
			
			xxyy=(int)Vector3.Distance(smds1.position,bluely.position);
		}
	}

	/// <summary>
	/// Same scheme toward "ele" but adding only sb1 pieces, and none at all if the last clone is
	/// within 2048. Pieces are spaced 76 apart, so three steps land at +76, +152 and +228 past the
	/// last data X. The first step places its piece at y 0, and later steps use y 4.36.
	/// </summary>
	private void PastOfHele(){
		Transform ele= transform.parent.parent.Find("ele");
		int xxyy=(int)Vector3.Distance(laspos,ele.position);

		float panx=xpo[xpo.Length -1];
		Transform mds1;
		Transform smds1;
		int ixx=0;
		if(xxyy > 4096){
			mds1=transform.Find("sb1");
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;
			
			panx += 76f;
			smds1.localPosition= new Vector3(panx,0f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);

			xxyy=(int)Vector3.Distance(smds1.position,ele.position);
		}
		if(xxyy > 3072){
			mds1=transform.Find("sb1");
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;
			
			if(ixx>0){
				panx += 64f;
			}else{
				panx += 76f;
			}
			
			smds1.localPosition= new Vector3(panx,4.36f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);
			
			xxyy=(int)Vector3.Distance(smds1.position,ele.position);

		}
		if(xxyy > 2048){
			mds1=transform.Find("sb1");
			smds1=(Transform)Instantiate(mds1,new Vector3(0f,0f,0f),Quaternion.identity);
			smds1.parent=mds1.parent;
			
			if(ixx>0){
				panx += 64f;
			}else{
				panx += 76f;
			}
			
			smds1.localPosition= new Vector3(panx,4.36f,0f);
			smds1.localRotation= mds1.localRotation;
			smds1.localScale= new Vector3(1f,1f,1f);
			smds1.gameObject.isStatic=true;
			smds1.gameObject.SetActive(true);
			smds1.SendMessage("HSetCode",1);
			
			xxyy=(int)Vector3.Distance(smds1.position,ele.position);
		}
	}
}
