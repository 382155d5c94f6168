/*
 * Deals a 10-card pack when the object starts, then waits for the player to close it. Start runs
 * one chain of calls: DiffrentArray shuffles ids 0 to 6, SetCardTypes builds the card list for the
 * current character, ChangeArray shuffles the slot order, SendChilds fills the UI, and SaveCards
 * updates the saved records. Each step fills a field that the next step reads, so the calls must
 * keep that order. After Aclickable, Escape or Backspace asks the grandparent to close the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Deals a 10-card action pack for the current character, shows it shuffled, and adds one to a stat
/// in each dealt card's character record when it first starts.
/// </summary>
public class PackOfAction : MonoBehaviour {

	/// <summary>
	/// Zero until Aclickable sets it to 1; Update ignores the close keys before then.
	/// </summary>
	private int clickable;
	public AudioSource swipp;
	/// <summary>
	/// caids[k] is the character id of card k and cypes[k] is its bonus type, 0 to 3; WriteCard and
	/// SaveCards read both at the same index.
	/// </summary>
	private int[] caids;
	private int[] cypes;

	/// <summary>
	/// carray maps each UI slot to a card index; darray is a shuffled order of ids 0 to 6 used to
	/// pick the extra cards.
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
	/// Stops the Animator, shows the sibling bupper object and enables the close keys in Update.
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
				transform.parent.parent.SendMessage("ClosedAackWindow");
			}
		}
	}

	private void SetCardTypes(){

		caids=new int[10];
		cypes=new int[10];

		int ciper=0;
		// The id picks one of three deals; GetInt returns 0 for a missing key, and 0 falls to the
		// default branch.
		int isme=PlayerPrefs.GetInt("curcarId");
		switch(isme){
			// Character 6 gets four cards of its own, two of character 5, then ids 1, 2, 3 and 4.
			// Integer Random.Range excludes its upper bound, so Range(1,3) gives 1 or 2 and
			// Range(0,4) gives 0 to 3.
			case 6:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;

				caids[2]=isme;
				cypes[2]=1;
				caids[3]=isme;
				cypes[3]=2;

				caids[4]=isme-1;
				cypes[4]=UnityEngine.Random.Range(1,3);
				caids[5]=isme-1;
				cypes[5]=UnityEngine.Random.Range(1,3);

				caids[6]=1;
				cypes[6]=UnityEngine.Random.Range(1,3);

				caids[7]=2;
				cypes[7]=UnityEngine.Random.Range(0,3);

				caids[8]=3;
				cypes[8]=UnityEngine.Random.Range(1,3);

				caids[9]=4;
				cypes[9]=UnityEngine.Random.Range(0,4);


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

				caids[2]=isme;
				cypes[2]=1;
				caids[3]=isme;
				cypes[3]=2;

				caids[4]=isme-1;
				cypes[4]=UnityEngine.Random.Range(1,3);
				caids[5]=isme-1;
				cypes[5]=UnityEngine.Random.Range(1,3);

				// Slots 6 to 9 take the first four darray ids that are neither isme nor isme-1.
				// Removing two of seven ids leaves five, so all four slots fill. For isme 3 and
				// darray 4,2,0,3,6,1,5, the slots get 4, 0, 6 and 1.
				int slot=6;
				for ( int i=0; i<darray.Length; i++) {
					if(darray[i]!=isme && darray[i]!=(isme-1)){
						caids[slot]=darray[i];
						cypes[slot]=UnityEngine.Random.Range(0,4);
						slot+=1;
						if(slot>9){
							break;
						}
					}
				}
				
				break;
		// Any other id, including 0, deals two cards of isme+1 and then ids 6, 5, 4 and 3.
		default:
				caids[0]=isme;
				cypes[0]=1;
				caids[1]=isme;
				cypes[1]=2;

				caids[2]=isme;
				cypes[2]=1;
				caids[3]=isme;
				cypes[3]=2;

				caids[4]=isme+1;
				cypes[4]=UnityEngine.Random.Range(1,3);
				caids[5]=isme+1;
				cypes[5]=UnityEngine.Random.Range(1,3);

				caids[6]=6;
				cypes[6]=UnityEngine.Random.Range(1,3);

				ciper=UnityEngine.Random.Range(2,5);
				
				caids[7]=5;
				cypes[7]=UnityEngine.Random.Range(1,3);

				caids[8]=4;
				cypes[8]=UnityEngine.Random.Range(1,3);

				ciper=UnityEngine.Random.Range(5,7);
				
				caids[9]=3;
				cypes[9]=UnityEngine.Random.Range(1,3);
				
				break;
		}

		ChangeArray();
	}

	private void ChangeArray(){
	
		carray=new int[10];

		for (int i=0; i<carray.Length; i++) {
			carray[i]=-1;
		}

		// Builds a permutation of 0 to 9 by redrawing each slot until it differs from every
		// earlier slot, so each card is shown exactly once; the last slot needs ten draws on
		// average.
		for (int i=0; i<carray.Length; i++) {
			
			carray[i]=UnityEngine.Random.Range(0,10);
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
					
					carray[i]=UnityEngine.Random.Range(0,10);
				}else{
					
					looper=false;
				}
			}

		}

		SendChilds();
	}

	private void SendChilds(){
	
		// Slot k is the child named k under row e0 to e3 and shows card carray[k]; the rows hold
		// three, three, three and one slots.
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

		SaveCards();
	}

	private void WriteCard(RectTransform child,int id){
	
		// The sprite is loaded from fcrds/ plus the character id; the label reads +1, +2, +3 or x2
		// for types 0 to 3 and is left unchanged for any other type.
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

		// Uses the same rejection shuffle as ChangeArray over ids 0 to 6; it must run before
		// SetCardTypes, whose cases 1 to 5 read darray.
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
		// Each card rereads its character's record, so repeated characters stack. For isme 3, the
		// first four cards add 2 to field 4 and 2 to field 5.
		for (int i=0; i<caids.Length; i++) {
			making=PlayerPrefs.GetString("character"+caids[i]);
			// An empty string, which GetString also returns for a missing key, is replaced by the
			// default record for that id.
			if(making.Equals(string.Empty))
				making=BCFusionSystem.BCCDefaultData(caids[i]);
			parseIt=BCDataParse(making);
			// Type t adds one to field 3 + t, and that field must parse as an integer or int.Parse
			// throws.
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
			// Rejoins all eight fields with a ';' after each, and a null field becomes an empty
			// one. With type 1, a;b;c;4;5;6;7;h; is saved as a;b;c;4;6;6;7;h;.
			for (int i2 = 0; i2 < parseIt.Length; i2++) {
				making+=parseIt[i2]+";";
			}
			PlayerPrefs.SetString("character"+caids[i],making);
		}
	}
	
	private string[] BCDataParse(string data) {
		// Splits on ';' into eight slots. A field is stored only when its ';' is reached, so text
		// after the last ';' is dropped and fields that are never reached stay null. A ninth ';'
		// would index past the array.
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
	
		transform.parent.parent.SendMessage("ClosedAackWindow");
	}
}
