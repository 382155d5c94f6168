/*
 * Builds a randomly composed run of "group" segments along local X each time the object is
 * enabled. HFCounts picks how many segments go before and after the "grelly" piece, and
 * BCMultiArray fills a six-entry type sequence. It then builds either the tutorial layout, when
 * PlayerPrefs "tutype" is below 1, or the regular one in CreateFeads. The field px is a running
 * cursor: each placement reads it and then advances it by that piece's width. The "sides" and
 * "acces" children receive the same counts by message so their decorations line up.
 */
using UnityEngine;

public class HFeadManager : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance; CreateFeads sets it to the rounded seconds since
	/// level load plus 12, e.g. 30.4 s gives 42.
	/// </summary>
	public static int misstime;
	private float px;
	private int[] fix;
	private int[] cnts;

	private void OnEnable(){
		HFCounts();
	}

	/// <summary>
	/// Trace with fix = [2,0,3,1,…] and cnts = {1,1}: group2 at 128.4, px 673.9; grelly at 700.4;
	/// px 1196.0; group0 there, px 1789.5; helev at 1822.74.
	/// </summary>
	private void CreateFeads(){
		px=128.40f;
		for(int i=0;i<cnts[0];i++){
			BCCreateIns(fix[i]);
		}
		// "sides" must get HFirsts before ScndGrelly, because HFirsts resets its offset and draws
		// the sequence that ScndGrelly continues.
		transform.Find("sides").SendMessage("HFirsts",cnts[0]);
		transform.Find("acces").SendMessage("DynimAssos",cnts[0]);

		px+=26.5f;
		Transform fred=transform.Find("grelly");
		fred.localPosition= new Vector3(px,0f,0f);
		fred.gameObject.SetActive(true);

		px+=495.60f;
		// The second batch reads fix from cnts[0] onward; its highest index is 2 + 3 - 1 = 4,
		// inside the six entries.
		for(int i=cnts[0];i<(cnts[0]+cnts[1]);i++){
			BCCreateIns(fix[i]);
		}
		transform.Find("sides").SendMessage("ScndGrelly",cnts);
		transform.Find("acces").SendMessage("OfGrelly",cnts[1]);

		px+=33.24f;
		Transform fele=transform.Find("ele");
		Transform fel= (Transform)Instantiate(fele,new Vector3(0f,0f,0f),Quaternion.identity);
		fel.parent=fele.parent;
		fel.name="helev";
		fel.localPosition= new Vector3(px,5f,0f);
		fel.localRotation= fele.localRotation;
		fel.localScale= new Vector3(1f,1f,1f);
		fel.gameObject.SetActive(true);
		transform.Find("sides").SendMessage("PastOfHele");


		misstime = ((int)Mathf.Round(Time.timeSinceLevelLoad))+12;
	}

	private void HFCounts(){
		cnts=new int[2];
		// Integer Random.Range excludes its maximum, so both counts fall in 1 to 3.
		cnts[0]=Random.Range(1,4);
		switch(cnts[0]){
		case 1:
			cnts[1]=Random.Range(1,4);
			break;
		case 2:
			cnts[1]=Random.Range(1,4);
			break;
		// Fixing the second count at 1 here keeps the total at most 5 (2 + 3), which fits the
		// six-entry sequence.
		case 3:
			cnts[1]=1;
			break;
		}
		BCMultiArray();
	}

	/// <summary>
	/// Entries 0 to 3 are one permutation of 0 to 3 and entries 4 to 5 start a fresh one, e.g.
	/// [2,0,3,1] then [1,3,0,2] gives [2,0,3,1,1,3], so the first four types never repeat.
	/// </summary>
	private void BCMultiArray(){
		int[] finals=new int[6];
		int[] bc=new int[1];
		for(int i=0;i<finals.Length;i++){
			if(i%4==0){
				bc=BCSetGarray();
			}
			finals[i]=bc[i%4];
		}
		fix=finals;
		// GetInt returns 0 for a missing key, so a first run takes the tutorial branch.
		int tutype=PlayerPrefs.GetInt("tutype");
		if(tutype<1){
			BCSetTutor();
		}else{
			CreateFeads();
		}
	}

	/// <summary>
	/// Builds a permutation of 0 to 3 by rejection: each slot redraws until its value differs from
	/// every earlier slot.
	/// </summary>
	private int[] BCSetGarray(){
		int[] axis=new int[4];
		for(int i=0;i<axis.Length;i++){
			axis[i]=-1;
		}
		for(int j=0;j<4;j++){
			axis[j]=Random.Range(0,4);
			bool reg=false;
			while(!reg){
				bool beak=false;
				for(int c=0;c<(j );c++){
					if(axis[j]==axis[c]){
						beak=true;
						break;
					}
				}
				if(beak){
					axis[j]=Random.Range(0,4);
				}else{
					break;
				}
			}
		}
		return axis;
	}

	/// <summary>
	/// Clones the "ref" template as "group" plus the id at px, then advances px by that type's
	/// width; an id outside 0 to 3 leaves px unchanged.
	/// </summary>
	private void BCCreateIns(int id){
		Transform re0= transform.Find("ref");
		Transform re1= (Transform)Instantiate(re0,new Vector3(0f,0f,0f),Quaternion.identity);
		re1.parent=re0.parent;
		re1.name="group" + id;
		re1.localPosition= new Vector3(px,0f,0f);
		re1.localRotation= re0.localRotation;
		re1.localScale= new Vector3(1f,1f,1f);
		re1.gameObject.SetActive(true);
		switch(id){
		case 0:
			px+=593.5f;
			break;
		case 1:
			px+=545.5f;
			break;
		case 2:
			px+=545.5f;
			break;
		case 3:
			px+=553.5f;
			break;
		}
	}

	/// <summary>
	/// Removes the "group" clones by name prefix, asks "sides", "acces" and the "head" of "grelly"
	/// to clear their own pieces, and destroys "helev" after a 4 s delay.
	/// </summary>
	public void ReturnFabric(){
		foreach(Transform tx in this.transform){
			if(tx.name.StartsWith("gro")){
				Destroy(tx.gameObject);
			}
		}
		transform.Find("sides").SendMessage("ReturnFabric");
		transform.Find("acces").SendMessage("ReturnFabric");
		transform.Find("grelly").Find("head").SendMessage("ReturnFabric");
		Destroy(transform.Find("helev").gameObject,4f);
	}
	/// <summary>
	/// Trace: tutor at 128.4, group0 at 473.2, px 1066.7, helev at 1099.94; unlike CreateFeads it
	/// places no "grelly" and leaves misstime unchanged.
	/// </summary>
	private void BCSetTutor(){
			px=128.40f;
			Transform tutor= transform.Find("tutor");
			tutor.localPosition= new Vector3(px,0f,0f);
			tutor.gameObject.SetActive(true);
			px+=344.8f;

		BCAfterTutor();

		transform.Find("sides").SendMessage("HFirsts",cnts[0]);
		transform.Find("acces").SendMessage("DynimAssos",cnts[0]);

		px+=33.24f;
		Transform fele=transform.Find("ele");
		Transform fel= (Transform)Instantiate(fele,new Vector3(0f,0f,0f),Quaternion.identity);
		fel.parent=fele.parent;
		fel.name="helev";
		fel.localPosition= new Vector3(px,5f,0f);
		fel.localRotation= fele.localRotation;
		fel.localScale= new Vector3(1f,1f,1f);
		fel.gameObject.SetActive(true);
	}
	private void BCAfterTutor(){

		Transform re0= transform.Find("ref");
		Transform re1= (Transform)Instantiate(re0,new Vector3(0f,0f,0f),Quaternion.identity);
		re1.parent=re0.parent;
		re1.name="group0";
		re1.localPosition= new Vector3(px,0f,0f);
		re1.localRotation= re0.localRotation;
		re1.localScale= new Vector3(1f,1f,1f);
		re1.gameObject.SetActive(true);
		px+=593.5f;
	}
}
