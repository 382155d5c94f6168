/*
 * Drives a card-fusion screen. Button handlers forward messages to the fsystem object, switch this
 * object's Animator between states such as cdscome, fusing and alldeact, and toggle child panels
 * found by name. Warnings go through SetWarningParameters, which remembers a warning id, fills the
 * warning panel's text for the saved language setting and shows the panel. ClickedWarningBuy later
 * reads that id to decide which purchase message goes to the parent. Update maps Backspace and
 * Escape to closing whichever layer is open, judged by the Animator's current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCFusionElements : MonoBehaviour {


	/// <summary>
	/// Receives every forwarded fusion message. SendMessage logs an error when no component on it
	/// handles the method, so it must be assigned and carry those handlers.
	/// </summary>
	public Transform fsystem;
	/// <summary>
	/// Last warning shown: 1 for too little NEOGEN, 2 for an unavailable power card, 3 for a
	/// character not yet owned. It stays 0 until a warning appears, and while it is 0
	/// ClickedWarningBuy does nothing.
	/// </summary>
	int warningId=0;
	string[] wartxt;
	/// <summary>
	/// Only relays the request; this object plays cdscome when BCCurid is called.
	/// </summary>
	public void BCOpenCards(){
		fsystem.SendMessage ("BCWantedCards");
	}
	/// <summary>
	/// Plays the leaving animation before fsystem resets its state. Update calls this when Escape
	/// arrives while cdscome is the current state.
	/// </summary>
	public void BCCloseCards(){
		GetComponent<Animator> ().Play ("cdsgo");
		fsystem.SendMessage ("BCSetDefault");
	}

	/// <summary>
	/// Passes the chosen fusion type on unchanged, then plays allact on this object.
	/// </summary>
	public void Fusinoud(int type){
		fsystem.SendMessage ("Fusinoud",type);
		GetComponent<Animator> ().Play ("allact");
	}
	public void CardWillGo(){
		fsystem.SendMessage ("CardWillGo");
	}
	/// <summary>
	/// Expects an array of at least two counts. If their sum is zero or negative, the
	/// unavailable-card warning (id 2) is shown; otherwise nothing happens. Example: {0, 0} warns,
	/// {0, 1} does not.
	/// </summary>
	public void ThisOwnCards(int[] cc){
		int numsum=cc[0]+cc[1];
		if(numsum <= 0){
			SetWarningParameters(2);
		}
	}

	/// <summary>
	/// Hides the card list child before the fusing animation, so the list is not shown during
	/// fusion.
	/// </summary>
	public void PressedCard(){
		transform.Find ("cards").gameObject.SetActive (false);
		GetComponent<Animator> ().Play ("fusing");
	}
	/// <summary>
	/// Like SetGoneCard it tells fsystem SetAfterGive. It also enables the Animator on the sfactor
	/// child, so that child's animation starts from here.
	/// </summary>
	public void FusionOk(){
		fsystem.SendMessage ("SetAfterGive");
		transform.Find ("sfactor").GetComponent<Animator> ().enabled = true;
	}
	public void SetGoneCard(){
		fsystem.SendMessage ("SetAfterGive");
	}

	/// <summary>
	/// Despite the name, this raises the not-enough-NEOGEN warning (id 1).
	/// </summary>
	public void EnoughPrice(){
		SetWarningParameters (1);
	}
	/// <summary>
	/// Undoes what SetWarningParameters shows: hides the warning panel and moves the main Animator
	/// to stp.
	/// </summary>
	public void WarningClose(){
		transform.Find ("warning").gameObject.SetActive (false);
		GetComponent<Animator> ().Play ("stp");
	}
	/// <summary>
	/// Order matters. The id is stored first so ClickedWarningBuy sees it. Text and shop button are
	/// set while the panel may still be inactive, which works because Transform.Find also finds
	/// inactive children. Then alldeact plays and the panel is activated. Update relies on alldeact
	/// being the current state to send Escape to the warning.
	/// </summary>
	void SetWarningParameters(int id){
		warningId = id;
		SetWarningLisan (id);
		GetComponent<Animator> ().Play("alldeact");
		transform.Find("warning").gameObject.SetActive(true);
	}
	/// <summary>
	/// Acts on the last warning shown: id 1 sends PressedAddNeo and id 2 sends PressedAddCard to
	/// the parent. Id 3 has no case, which matches the shop button that warning hides.
	/// </summary>
	public void ClickedWarningBuy(){
		switch (warningId) {
		case 1:
			transform.parent.SendMessage ("PressedAddNeo");
			break;
		case 2:
			transform.parent.SendMessage ("PressedAddCard");
			break;
		default:
			break;
		}
	}
	public void ClickedAddCard(){

	}
	/// <summary>
	/// Relays the upgrade cost request to fsystem with no check made here.
	/// </summary>
	public void PressedCost(){
		fsystem.SendMessage ("BCCostCharacter");
	}
	/// <summary>
	/// Fills the warning text for the language chosen by the stored lisanid preference. Every
	/// lisanid case handles the same three ids: ids 1 and 2 relabel and show the shop button, id 3
	/// hides it, and any other id changes nothing.
	/// </summary>
	void SetWarningLisan(int id){
		// PlayerPrefs.GetInt returns 0 when the key was never saved, so a setting that was never
		// stored falls to the default case below.
		int lisanid = PlayerPrefs.GetInt ("lisanid");
		switch (lisanid) {
		case 5:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Você não tem NEOGEN suficiente. \n Pode comprá-lo na loja.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Vá para a loja";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="A carta de força não está disponível. \n Você pode adquiri-la na loja.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Vá para a loja";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			// Hides the shop button because this warning offers nothing to buy; ids 1 and 2 set it
			// active again each time they are shown.
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Você não possui esse personagem! \n Para aperfeiçoá-lo precisa adquiri-lo antes.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 4:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="No tienes suficiente NEOGEN. \n Puedes comprarlo en la tienda.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Vete a la tienda";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="La carta de fuerza no está disponible. \n Puedes adquirirla en la tienda.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Vete a la tienda";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="No tienes este caracter. \n Para perfeccionarlo necesitas adquirirlo antes.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 8:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Yeterli NEOGEN'e sahip değilsin! \n Mağazadan alabilirsin.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="DÜKKANA GİT";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Bu güç kartı mevcut değil! \n Mağazadan alabilirsin.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="DÜKKANA GİT";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Bu karakteri açmadın! \n Karakteri geliştirmek için açmalısın!";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 3:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Non tieni sufficiente NEOGEN. \n Puoi comprarlo nel negozio.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="NEGOZIO";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Questa scheda di potenza non è disponibile! \n Puoi comprarla nel negozio.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="NEGOZIO";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Tu non hai questo personaggio! \n Per migliorarlo prima devi comprarlo.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}

			break;
		case 9:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Anda tidak mempunyai NEOGEN yang mencukupi! \n Anda boleh membelinya daripada kedai.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="KEDAI";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Kad kekuatan ini tidak didapati! \n Anda boleh membelinya daripada kedai.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="KEDAI";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Anda tidak membuka karakter ini! \n Anda harus membukanya untuk mengambangkan karakter tersebut!";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 6:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="आपके पास पर्याप्त NEOGENs नहीं हैं! \n आप इन्हें स्टोर से खरीद सकते हैं.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="दुकान";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="यह शक्ति कार्ड उपलब्ध नहीं है! \n आप इन्हें स्टोर से खरीद सकते हैं.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="दुकान";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="आपने इस चरित्र को नहीं खोला! \n इस चरित्र का विकास करने के लिए इसे खोलना ज़रूरी है!";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 7:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Kamu tidak memiliki cukup NEOGEN! \n Kamu dapat membelinya di toko.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="TOKO";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Kartu kekuatan tidak tersedia! \n Kamu dapat membelinya di toko.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="TOKO";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Anda tidak mendapatkan karakter ini! \n Dalam rangka meningkatkan itu kamu harus mendapatkannya pertama.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 2:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Tu n'as pas assez NEOGEN! \n Tu peux l'acheter dans le magasin.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="ACHETER";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Cette carte puissance n'est pas disponible! \n Tu peux l'acheter dans le magasin.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="ACHETER";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Tu n'as pas pris ce personnage! \n Tu dois l'acheter en avance pour l'améliorer.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 10:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="!NEOGEN لم يكن لديك ما يكفي من \n .يمكنك شرائه في المتجر";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="متجر";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text=".بطاقة السلطة ليست متوفرة! يمكنك شرائه في المتجر";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="متجر";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text=".لم تحصل على هذه الشخصية! من أجل تحسينه يجب عليك أولاً أن تحصل عليه";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		case 1:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Du hast nicht genügend NEOGEN! \n Du kannst es im Store kaufen.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="KAUFEN";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Die Powerkarte ist nicht verfügbar! \n Du kannst es im Store kaufen.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="KAUFEN";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Dieser Charakter ist nicht Freigeschaltet! \n Um diesen Charakter zu entwickeln musst du ihn Freischalten!";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		// Any lisanid without its own case, including 0, shows the English text.
		default:
			switch (id) {
			case 1:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="You don't have enough NEOGEN! \n You can buy it in the store.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="GO TO SHOP";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 2:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="The power card is not available! \n You can buy it in the store.";
				transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="GO TO SHOP";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(true);
				break;
			case 3:
				transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="You didn't get this character! \n In order to improve it you must get it first.";
				transform.Find("warning").Find("bg").Find("shop").gameObject.SetActive(false);
				break;
			default:
				break;
			}
			break;
		}
	}
	/// <summary>
	/// Plays cdscome, the state Update treats as the card list being open.
	/// </summary>
	public void BCCurid(){
		GetComponent<Animator> ().Play ("cdscome");
	}
	/// <summary>
	/// Shows warning 3, which hides the shop button and so offers no purchase.
	/// </summary>
	public void HaveCardButNotCost(){
		SetWarningParameters(3);
	}
	/// <summary>
	/// Same warning as an empty card count in ThisOwnCards.
	/// </summary>
	public void NotThisTypeCard(){
		SetWarningParameters (2);
	}
	/// <summary>
	/// Backspace or Escape closes the top layer first: the card list, then the warning, otherwise
	/// the whole character screen via fsystem's grandparent.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)){
			// Only layer 0 is checked, and IsName compares the current state's name, so renaming
			// these Animator states changes what the back key does.
			AnimatorStateInfo animatorInfo = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(animatorInfo.IsName("cdscome")){
				BCCloseCards();
			}else if(animatorInfo.IsName("alldeact")){
				// Unlike WarningClose, this neither hides the panel nor plays stp; it only plays
				// cclose on the warning's own Animator.
				transform.Find("warning").GetComponent<Animator>().Play("cclose");
			}else{
				//返回
				fsystem.parent.parent.SendMessage ("BCHomeOfCharacters");
			}
		}
	}
}
