/*
 * Deals a five-card starter pack when the object starts. SetCardTypes picks the cards for the
 * current character, ChangeArray shuffles their display order, WriteCard fills five child slots,
 * and SaveCards updates each card's saved record. Extra ids are drawn from ranges instead of a
 * shuffled id list. The slots and bupper sit directly under this object, and the close message
 * ClosedSackWindow goes to the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class PackOfStarter : MonoBehaviour {

	/// <summary>
	/// Becomes 1 in Aclickable; Update ignores the close keys before that.
	/// </summary>
	private int clickable;
	public AudioSource swipp;
	/// <summary>
	/// Five-entry parallel arrays holding the character id and bonus type, 0 to 3, of each card.
	/// </summary>
	private int[] caids;
	private int[] cypes;

	private int[] carray;

	void Start() {
		
	
		SetCardTypes();
	}

	/// <summary>
	/// Leaves the Animator running and finds bupper as a child of this object.
	/// </summary>
	public void Aclickable(){
	
		clickable = 1;

		transform.Find("bupper").gameObject.SetActive(true);
	}
	public void SetWhossh(){

		swipp.Play();
	}

	void Update () {
		if(clickable==1){
			
			if(Input.GetMouseButtonUp(0)){
				
			}
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)){
				transform.parent.SendMessage("ClosedSackWindow");
			}
		}
	}

	private void SetCardTypes(){

		caids=new int[5];
		cypes=new int[5];

		int ciper=0;
		int isme=PlayerPrefs.GetInt("curcarId");
		switch(isme){
			// Character 6 gets two cards of its own, one of character 5, and two different ids
			// from 2 to 4, since Range(2,5) excludes 5.
			case 6:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;

				caids[2]=isme-1;
				cypes[2]=UnityEngine.Random.Range(1,3);

				ciper=UnityEngine.Random.Range(2,5);

				caids[3]=ciper;
				cypes[3]=UnityEngine.Random.Range(1,3);
				
				ciper=UnityEngine.Random.Range(2,5);

				// Redraws until the second extra id differs from the first; with three possible
				// values this loop ends quickly.
				while(ciper==caids[3]){
					ciper=UnityEngine.Random.Range(2,5);
				}
				caids[4]=ciper;
				cypes[4]=UnityEngine.Random.Range(1,3);

			break;
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:

				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;

				caids[2]=isme-1;
				cypes[2]=UnityEngine.Random.Range(1,3);

				// The extras come from isme+1 to 6; for isme 2 that is 3 to 6, and the loop below
				// makes the two different.
				ciper=UnityEngine.Random.Range(isme+1,7);

				caids[3]=ciper;
				cypes[3]=UnityEngine.Random.Range(1,3);
				
				ciper=UnityEngine.Random.Range(isme+1,7);
				
				// The isme<5 guard matters: for isme 5 the range holds only 6, so both extras are
				// 6, and without the guard the loop could never end.
				while(ciper==caids[3] && isme<5){
					ciper=UnityEngine.Random.Range(isme+1,7);
				}
				caids[4]=ciper;
				cypes[4]=UnityEngine.Random.Range(1,3);
				break;
			// Other ids, including 0, get one card of isme+1, one id from 2 to 4 and one from 5 to
			// 6, and the last two can never match.
			default:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;
				
				caids[2]=isme+1;
				cypes[2]=UnityEngine.Random.Range(1,3);
				
				ciper=UnityEngine.Random.Range(2,5);
				
				caids[3]=ciper;
				cypes[3]=UnityEngine.Random.Range(1,3);
				
				ciper=UnityEngine.Random.Range(5,7);

				caids[4]=ciper;
				cypes[4]=UnityEngine.Random.Range(1,3);
				break;
		}

		ChangeArray();
	}

	private void ChangeArray(){
	
		carray=new int[5];
		for (int i=0; i<carray.Length; i++) {
			carray[i]=-1;
		}
		
		// A rejection shuffle of 0 to 4, so each card appears in exactly one slot.
		for (int i=0; i<carray.Length; i++) {
			
			carray[i]=UnityEngine.Random.Range(0,5);
			bool looper=true;
			
			while(looper){
				
				bool isSame=false;
				
				for (int a=0; a<i; a++) {
					if(carray[i]==carray[a]){
						isSame=true;
						break;
						
					}
				}
				
				if(isSame){
					
					carray[i]=UnityEngine.Random.Range(0,5);
				}else{
					
					looper=false;
				}
			}
			
		}

		// Child k shows card carray[k].
		WriteCard(0,carray[0]);
		WriteCard(1,carray[1]);
		WriteCard(2,carray[2]);
		WriteCard(3,carray[3]);
		WriteCard(4,carray[4]);

		SaveCards();
	}
	
	/// <summary>
	/// id names the child slot "0" to "4" under this object; ai is the card index into caids and
	/// cypes.
	/// </summary>
	private void WriteCard(int id,int ai){
		RectTransform child=(RectTransform)transform.Find(string.Empty+id);
		child.GetComponent<Image>().sprite=(Sprite)Resources.Load("fcrds/"+caids[ai],typeof(Sprite));
		switch (cypes[ai]) {
		case 0:
			child.Find("img").Find("mxt").GetComponent<Text>().text="+1";
			break;
			
		case 1:
			child.Find("img").Find("mxt").GetComponent<Text>().text="+2";
			break;
			
		case 2:
			child.Find("img").Find("mxt").GetComponent<Text>().text="+3";
			break;
		case 3:
			child.Find("img").Find("mxt").GetComponent<Text>().text="x2";
			break;
			
		}
	}


	/// <summary>
	/// One stat increment per card. The record format is the same as in the other packs.
	/// </summary>
	private void SaveCards() {
		string making=String.Empty;
		string[] parseIt;
		int scorer;
		// Every card reloads its record, so increments add up. With isme 5, both extras are
		// character 6, and that record is changed twice.
		for (int i=0; i<caids.Length; i++) {
			making=PlayerPrefs.GetString("character"+caids[i]);
			if(making.Equals(string.Empty))
				making=BCFusionSystem.BCCDefaultData(caids[i]);
			parseIt=BCDataParse(making);
			switch (cypes[i]) {
			case 0:
				scorer=int.Parse(parseIt[3]);
				scorer+=1;
				parseIt[3]=string.Empty+scorer;
				break;
			case 1:
				scorer=int.Parse(parseIt[4]);
				scorer+=1;
				parseIt[4]=string.Empty+scorer;
				break;
			case 2:
				scorer=int.Parse(parseIt[5]);
				scorer+=1;
				parseIt[5]=string.Empty+scorer;
				break;
			case 3:
				scorer=int.Parse(parseIt[6]);
				scorer+=1;
				parseIt[6]=string.Empty+scorer;
				break;
			}
			making=string.Empty;
			for (int i2 = 0; i2 < parseIt.Length; i2++) {
				making+=parseIt[i2]+";";
			}
			PlayerPrefs.SetString("character"+caids[i],making);
		}
	}
	
	private string[] BCDataParse(string data) {
		// Splits the record into eight ';'-terminated fields. Text after the last ';' is dropped
		// and missing fields stay null, and int.Parse rejects a null bonus field.
		string[] rz = new string[8];
		int i2 = 0;
		string li = string.Empty;
		for (int i4 = 0; i4 < data.Length; i4++) {
			if(!data.Substring(i4,1).Equals(";")){
				li+= data.Substring(i4,1);
			}else{
				rz[i2]=li;
				li=string.Empty;
				i2+=1;
			}
		}
		return rz;
	}

	/// <summary>
	/// Sends the same close message as the Escape path in Update.
	/// </summary>
	public void WarningClose(){
	
		transform.parent.SendMessage("ClosedSackWindow");
	}
}
