/*
 * Places two randomly ordered ground segments when enabled, and routes clear requests upward from
 * a passed-in barrier transform. BCSetGarray draws an ordering of 0, 1 and 2. BCSetGrnds then
 * clones the "ref" child as "grnds" plus the first id at x 1522, and as "grnds" plus the second id
 * further along, at an x that depends on the first. ClearForward picks a receiver by the barrier's
 * name and sends it SendClearCode or BCFroClear.
 */
using UnityEngine;

public class SecondLabManager : MonoBehaviour {
	void OnEnable(){
		BCSetGarray();
	}

	/// <summary>
	/// "grd" asks its parent for SendClearCode; "arm", "col" and "mdl" clear from the grandparent;
	/// any other name clears from the parent.
	/// </summary>
	public void ClearForward(Transform barr){
		if(barr.transform.name.Equals("grd")){
			barr.parent.SendMessage("SendClearCode");
		}
		else if(barr.transform.name.Equals("nomidd")){
			barr.parent.Find("mid").gameObject.SetActive(true);
			// The character at index 5 of the grandparent's name picks the objects group, so a
			// grandparent named "grnds1" sends BCFroClear to its child "objs1". The name needs at
			// least six characters.
			string plp=barr.parent.parent.name.Substring(5,1);
			plp="objs"+plp;
			barr.parent.parent.Find(plp).SendMessage("BCFroClear");

		}
		else if(barr.transform.name.Equals("arm") || barr.transform.name.Equals("col") || barr.transform.name.Equals("mdl")){
			barr.parent.parent.SendMessage("BCFroClear");
		}
		else{
			barr.parent.SendMessage("BCFroClear");
		}
	}
	void BCSetGarray(){
		int[] rma=new int[3];
		// The -1 fill is overwritten below before any read.
		for(int cou=0;cou<rma.Length;cou++){
			rma[cou]=-1;
		}
		// Each slot is rerolled until it differs from all earlier slots, giving for example {2, 0,
		// 1}; the loop ends once a fresh value comes up.
		for(int cou=0;cou<3;cou++){
			rma[cou]=Random.Range(0,3);
			bool inrepeat=false;
			while(!inrepeat){
				bool fgs=false;
					for(int cno=0;cno<cou;cno++){
						if(rma[cou]==rma[cno]){
							fgs=true;
							break;
						}
					}
				if(fgs){
					rma[cou]=Random.Range(0,3);
				}
				else{
					break;
				}
			}
		}
		// BCSetGrnds reads only ids[0] and ids[1].
		BCSetGrnds(rma);
	}
	void BCSetGrnds(int[] ids){
		Transform cTrans=transform.Find("ref");
		// The first segment always sits at x 1522 with scale 24. The second sits at 17200 after
		// grnds0, 16742 after grnds1 and 16786 after grnds2. For example, {1, 2, 0} yields grnds1
		// at 1522 and grnds2 at 16742.
		switch(ids[0]){
		case 0:
			Transform imprTrans=(Transform)Instantiate(cTrans,
			                                           new Vector3(0,0,0),Quaternion.identity);
			imprTrans.parent=cTrans.parent;
			imprTrans.name="grnds0";
			imprTrans.localPosition=new Vector3(1522,0,0);
			imprTrans.localRotation=cTrans.localRotation;
			// Each clone is activated explicitly, so it is shown whatever the template's active
			// state.
			imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
			switch(ids[1]){
			case 1:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds1";
				imprTrans.localPosition=new Vector3(17200,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			case 2:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds2";
				imprTrans.localPosition=new Vector3(17200,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			}
			break;
		case 1:
			imprTrans=(Transform)Instantiate(cTrans,
			                                 new Vector3(0,0,0),Quaternion.identity);
			imprTrans.parent=cTrans.parent;
			imprTrans.name="grnds1";
			imprTrans.localPosition=new Vector3(1522,0,0);
			imprTrans.localRotation=cTrans.localRotation;
			imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
			switch(ids[1]){
			case 0:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds0";
				imprTrans.localPosition=new Vector3(16742,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			case 2:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds2";
				imprTrans.localPosition=new Vector3(16742,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			}
			break;
		case 2:
			imprTrans=(Transform)Instantiate(cTrans,
			                                 new Vector3(0,0,0),Quaternion.identity);
			imprTrans.parent=cTrans.parent;
			imprTrans.name="grnds2";
			imprTrans.localPosition=new Vector3(1522,0,0);
			imprTrans.localRotation=cTrans.localRotation;
			imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
			switch(ids[1]){
			case 0:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds0";
				imprTrans.localPosition=new Vector3(16786,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			case 1:
				imprTrans=(Transform)Instantiate(cTrans,
				                                 new Vector3(0,0,0),Quaternion.identity);
				imprTrans.parent=cTrans.parent;
				imprTrans.name="grnds1";
				imprTrans.localPosition=new Vector3(16786,0,0);
				imprTrans.localRotation=cTrans.localRotation;
				imprTrans.localScale=new Vector3(24,24,24);imprTrans.gameObject.SetActive(true);
				break;
			}
			break;
		}
	}
}
