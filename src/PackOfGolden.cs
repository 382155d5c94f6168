/*
 * Deals a 20-card pack and applies it to the saved character records. Start runs a chain of calls:
 * it shuffles ids 0 to 6, builds the card list for the current character, shuffles the slot order,
 * fills the UI cards and saves the records. Eight cards belong to the current character with fixed
 * bonus types, four go to a neighbouring id, and eight come from fixed or shuffled ids. Closing
 * sends ClosedGackWindow to the grandparent, either from Update after Aclickable or from
 * WarningClose.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class PackOfGolden : MonoBehaviour {

	/// <summary>
	/// Set to 1 by Aclickable; until then Update does not react to Escape or Backspace.
	/// </summary>
	private int clickable;
	public AudioSource swipp;
	/// <summary>
	/// Parallel arrays of 20 entries: caids holds each card's character id and cypes holds its
	/// bonus type, 0 to 3.
	/// </summary>
	private int[] caids;
	private int[] cypes;

	/// <summary>
	/// carray maps each of the 20 UI slots to a card index; darray is a shuffle of ids 0 to 6.
	/// </summary>
	private int[] carray;
	private int[] darray;

	void Start() {
		
		
		DiffrentArray();
	}

	public void SetWhossh(){
	
		swipp.Play();
	}
	/// <summary>
	/// Stops the Animator, reveals the sibling bupper object and turns on the close keys.
	/// </summary>
	public void Aclickable(){
	
		clickable = 1;
		this.GetComponent<Animator>().enabled = false;
		
		transform.parent.Find("bupper").gameObject.SetActive(true);
	}
	
	void Update () {
		if(clickable==1){
			
			if(Input.GetMouseButtonUp(0)){
				
			}
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)){
				transform.parent.parent.SendMessage("ClosedGackWindow");
			}
		}
	}
	


	private void SetCardTypes(){

		caids=new int[20];
		cypes=new int[20];

		int ciper=0;
		// A missing key reads as 0 and takes the default deal.
		int isme=PlayerPrefs.GetInt("curcarId");
		switch(isme){
			case 6:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;
				caids[2]=isme;
				cypes[2]=0;
				caids[3]=isme;
				cypes[3]=2;

				// Cards 0 to 7 always go to the current character, with bonuses 1, 2, 0, 2, 3, 2,
				// 1, 3.
				caids[4]=isme;
				cypes[4]=3;
				caids[5]=isme;
				cypes[5]=2;

				caids[6]=isme;
				cypes[6]=1;
				caids[7]=isme;
				cypes[7]=3;

				// Slots 8 to 11 go to character 5. Range(0,4) yields 0 to 3 and Range(1,3) yields
				// 1 or 2, so slots 9 and 11 never get type 0 or 3.
				caids[8]=isme-1;
				cypes[8]=UnityEngine.Random.Range(0,4);
				caids[9]=isme-1;
				cypes[9]=UnityEngine.Random.Range(1,3);
				
				caids[10]=isme-1;
				cypes[10]=UnityEngine.Random.Range(0,4);
				caids[11]=isme-1;
				cypes[11]=UnityEngine.Random.Range(1,3);

				// Slots 12 to 19 use the fixed ids 2, 3, 0, 1, 2, 4, 0 and 1, so characters 0, 1
				// and 2 get two cards each and characters 3 and 4 get one each.
				caids[12]=2;
				cypes[12]=UnityEngine.Random.Range(1,3);

				caids[13]=3;
				cypes[13]=UnityEngine.Random.Range(1,3);

				caids[14]=0;
				cypes[14]=UnityEngine.Random.Range(0,4);

				caids[15]=1;
				cypes[15]=UnityEngine.Random.Range(1,3);

				caids[16]=2;
				cypes[16]=UnityEngine.Random.Range(0,4);
				
				caids[17]=4;
				cypes[17]=UnityEngine.Random.Range(1,3);

				caids[18]=0;
				cypes[18]=UnityEngine.Random.Range(1,3);

				caids[19]=1;
				cypes[19]=UnityEngine.Random.Range(0,4);

				break;
				
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				// These are the same first twelve cards as for character 6, but for isme and
				// isme-1; isme-1 is 0 when isme is 1.
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;
				caids[2]=isme;
				cypes[2]=0;
				caids[3]=isme;
				cypes[3]=2;
				
				caids[4]=isme;
				cypes[4]=3;
				caids[5]=isme;
				cypes[5]=2;
				
				caids[6]=isme;
				cypes[6]=1;
				caids[7]=isme;
				cypes[7]=3;
				
				caids[8]=isme-1;
				cypes[8]=UnityEngine.Random.Range(0,4);
				caids[9]=isme-1;
				cypes[9]=UnityEngine.Random.Range(1,3);
				
				caids[10]=isme-1;
				cypes[10]=UnityEngine.Random.Range(0,4);
				caids[11]=isme-1;
				cypes[11]=UnityEngine.Random.Range(1,3);

				// The first pass over darray fills slots 12 to 16 with all five ids other than
				// isme and isme-1, which leaves slot at 17. The second pass repeats the first
				// three of those ids. For isme 3 and darray 4,2,0,3,6,1,5, slots 12 to 19 get 4,
				// 0, 6, 1, 5, 4, 0 and 6.
				int slot=12;
				for (int i=0; i<darray.Length; i++) {
					if(darray[i]!=isme && darray[i]!=(isme-1)){
						
						caids[slot]=darray[i];
						cypes[slot]=UnityEngine.Random.Range(0,4);
						slot+=1;
						if(slot>19){
							break;
						}
					}
				}
				// This pass depends on the first one leaving slot at 17; its break at 20 keeps the
				// writes inside the 20-entry arrays.
				for (int i=0; i<darray.Length; i++) {
					if(darray[i]!=isme && darray[i]!=(isme-1)){
						
						caids[slot]=darray[i];
						cypes[slot]=UnityEngine.Random.Range(0,4);
						slot+=1;
						if(slot>19){
							break;
						}
					}
				}
				
				break;

		// Any other id deals eight cards of isme, four of isme+1, and then ids 2, 3, 4, 5, 6, 4, 2
		// and 6.
		default:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;
				caids[2]=isme;
				cypes[2]=0;
				caids[3]=isme;
				cypes[3]=2;
				
				caids[4]=isme;
				cypes[4]=3;
				caids[5]=isme;
				cypes[5]=2;
				
				caids[6]=isme;
				cypes[6]=1;
				caids[7]=isme;
				cypes[7]=3;
				
				caids[8]=isme+1;
				cypes[8]=UnityEngine.Random.Range(0,4);
				caids[9]=isme+1;
				cypes[9]=UnityEngine.Random.Range(1,3);
				
				caids[10]=isme+1;
				cypes[10]=UnityEngine.Random.Range(0,4);
				caids[11]=isme+1;
				cypes[11]=UnityEngine.Random.Range(1,3);
				
				caids[12]=2;
				cypes[12]=UnityEngine.Random.Range(1,3);
				
				caids[13]=3;
				cypes[13]=UnityEngine.Random.Range(1,3);
				
				caids[14]=4;
				cypes[14]=UnityEngine.Random.Range(0,4);
				
				caids[15]=5;
				cypes[15]=UnityEngine.Random.Range(1,3);
				
				caids[16]=6;
				cypes[16]=UnityEngine.Random.Range(0,4);
				
				caids[17]=4;
				cypes[17]=UnityEngine.Random.Range(1,3);
				
				caids[18]=2;
				cypes[18]=UnityEngine.Random.Range(1,3);
				
				caids[19]=6;
				cypes[19]=UnityEngine.Random.Range(0,4);

				break;
		}

		ChangeArray();
	}



	private void ChangeArray(){
	
		carray=new int[20];

		for (int i=0; i<carray.Length; i++) {
			carray[i]=-1;
		}

		// Builds a permutation of 0 to 19 by redrawing until a value is unused, so every card is
		// shown once; the last slot takes twenty draws on average.
		for (int i=0; i<carray.Length; i++) {
			
			carray[i]=UnityEngine.Random.Range(0,20);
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
					
					carray[i]=UnityEngine.Random.Range(0,20);
				}else{
					
					looper=false;
				}
			}
			
		}

		SendChilds();
	}
	
	private void SendChilds(){
		
		// Slot k is the child named k in its row. Rows e0 to e5 hold three slots each, and e6
		// holds slots 18 and 19.
		RectTransform perentCard=(RectTransform)transform.Find("elemnts").Find("e0").Find("0");
		WriteCard(perentCard,carray[0]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e0").Find("1");
		WriteCard(perentCard,carray[1]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e0").Find("2");
		WriteCard(perentCard,carray[2]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e1").Find("3");
		WriteCard(perentCard,carray[3]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e1").Find("4");
		WriteCard(perentCard,carray[4]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e1").Find("5");
		WriteCard(perentCard,carray[5]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e2").Find("6");
		WriteCard(perentCard,carray[6]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e2").Find("7");
		WriteCard(perentCard,carray[7]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e2").Find("8");
		WriteCard(perentCard,carray[8]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e3").Find("9");
		WriteCard(perentCard,carray[9]);

		perentCard=(RectTransform)transform.Find("elemnts").Find("e3").Find("10");
		WriteCard(perentCard,carray[10]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e3").Find("11");
		WriteCard(perentCard,carray[11]);

		perentCard=(RectTransform)transform.Find("elemnts").Find("e4").Find("12");
		WriteCard(perentCard,carray[12]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e4").Find("13");
		WriteCard(perentCard,carray[13]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e4").Find("14");
		WriteCard(perentCard,carray[14]);

		perentCard=(RectTransform)transform.Find("elemnts").Find("e5").Find("15");
		WriteCard(perentCard,carray[15]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e5").Find("16");
		WriteCard(perentCard,carray[16]);

		perentCard=(RectTransform)transform.Find("elemnts").Find("e5").Find("17");
		WriteCard(perentCard,carray[17]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e6").Find("18");
		WriteCard(perentCard,carray[18]);
		
		perentCard=(RectTransform)transform.Find("elemnts").Find("e6").Find("19");
		WriteCard(perentCard,carray[19]);
		
		SaveCards();
	}
	
	private void WriteCard(RectTransform child,int id){
		
		// id is a card index, not a slot: caids[id] picks the sprite and cypes[id] picks the label
		// +1, +2, +3 or x2.
		child.GetComponent<Image>().sprite=(Sprite)Resources.Load("fcrds/"+caids[id],typeof(Sprite));
		switch (cypes[id]) {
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

	private void DiffrentArray(){
		
		darray=new int[7];	
		
		for (int i=0; i<darray.Length; i++) {
			darray[i]=-1;
		}
		
		// Shuffles ids 0 to 6 by rejection; it must run before SetCardTypes, whose cases 1 to 5
		// read darray.
		for (int i=0; i<darray.Length; i++) {
			
			darray[i]=UnityEngine.Random.Range(0,7);
			bool looper=true;
			
			while(looper){
				
				bool isSame=false;
				
				for (int a=0; a<i; a++) {
					if(darray[i]==darray[a]){
						isSame=true;
						break;
						
					}
				}
				
				if(isSame){

					darray[i]=UnityEngine.Random.Range(0,7);
				}else{

					looper=false;
				}
			}
			
		}
		SetCardTypes();
	}
	
	
	
	private void SaveCards() {
		string making=String.Empty;
		string[] parseIt;
		int scorer;
		// Runs twenty read-modify-write passes, and a character dealt several times is loaded and
		// saved once per card, so its increments add up. The eight fixed cards alone add 1 to
		// field 3, 2 to field 4, 3 to field 5 and 2 to field 6.
		for (int i=0; i<caids.Length; i++) {
			making=PlayerPrefs.GetString("character"+caids[i]);
			if(making.Equals(string.Empty))
				making=BCFusionSystem.BCCDefaultData(caids[i]);
			parseIt=BCDataParse(making);
			// Type t raises field 3 + t by one, and that field must hold an integer.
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
			// Writes every field back with a trailing ';', null fields as empty ones, so the
			// record keeps eight fields.
			for (int i2 = 0; i2 < parseIt.Length; i2++) {
				making+=parseIt[i2]+";";
			}
			PlayerPrefs.SetString("character"+caids[i],making);
		}
	}
	
	private string[] BCDataParse(string data) {
		// Cuts fields at each ';' into eight slots. Trailing text without a ';' is lost, slots
		// that are never reached stay null, and a ninth ';' would index past the array.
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
		
		transform.parent.parent.SendMessage("ClosedGackWindow");
	}
}
