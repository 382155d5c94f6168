/*
 * Runs a fusion panel's UI. Animation events and button handlers play states on this object's
 * Animator and on its parent's Animator, and they forward requests by SendMessage to the fsystem
 * transform, which must be assigned. A warning child is shown for a numbered reason kept in
 * warningId, and ClickedWarningBuy later routes a buy click to the parent by that number. Each
 * time the panel is enabled, its labels are rewritten from the lisanid preference. Because
 * children are looked up by name, the hierarchy must contain the sfactor, fusecard, bupper, cost,
 * trah and warning children.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BCFusionTutorial : MonoBehaviour {
	/// <summary>
	/// Receives every SendMessage in this class except the warning buy routes, which go to the
	/// parent. By default SendMessage logs an error when no component has a method with the sent
	/// name.
	/// </summary>
	public Transform fsystem;
	/// <summary>
	/// Reason last passed to SetWarningParameters: 1 comes from EnoughPrice and 2 from
	/// ThisOwnCards. It stays 0 until then, and with 0 ClickedWarningBuy does nothing.
	/// </summary>
	int warningId;
	string[] wartxt;

	/// <summary>
	/// Runs on every activation, so a changed lisanid preference takes effect the next time the
	/// panel is enabled.
	/// </summary>
	void OnEnable() {
		OtherTexts();
	}

	/// <summary>
	/// Starts two animations together, cdscome here and fuscar on the parent, so the parent must
	/// carry an Animator.
	/// </summary>
	public void BCCurid () {
		GetComponent<Animator>().Play("cdscome");
		transform.parent.gameObject.GetComponent<Animator>().Play("fuscar");
	}

	/// <summary>
	/// Passes type on to fsystem, then returns this Animator to allact, the same state WarningClose
	/// restores.
	/// </summary>
	public void Fusinoud(int type) {
		fsystem.SendMessage("Fusinoud", type);
		GetComponent<Animator>().Play("allact");
	}

	public void CardWillGo() {
		fsystem.SendMessage("CardWillGo");
	}

	/// <summary>
	/// Only this handler messages fsystem; BCCloseCards sends nothing and just plays fusining on
	/// the parent.
	/// </summary>
	public void BCOpenCards() {
		fsystem.SendMessage("BCWantedCards");
	}

	public void BCCloseCards() {
		transform.parent.gameObject.GetComponent<Animator>().Play("fusining");
	}

	public void CardGone(string type) {
		fsystem.SendMessage("CardGone", type);
	}

	/// <summary>
	/// Adds only the first two counts, so cc must hold at least two entries. A sum of zero or less,
	/// e.g. {0, 0}, raises warning 2; a positive sum such as {1, 0} does nothing.
	/// </summary>
	public void ThisOwnCards(int[] cc) {
		int numsum = cc[0]+cc[1];
		if (numsum > 0) {
		} else {
			SetWarningParameters(2);
		}
	}

	public void PressedCard() {
		GetComponent<Animator>().Play("fusing");
		transform.parent.gameObject.GetComponent<Animator>().Play("fusinoud");
	}

	/// <summary>
	/// Runs FuseTuWar as a coroutine so its one-second wait does not block. Deactivating this
	/// object stops the coroutine before fusiwar plays.
	/// </summary>
	public void FusionOk() {
		StartCoroutine(FuseTuWar());
	}

	public IEnumerator FuseTuWar () {
		// SetGoneCard sends this same message without the animation steps that follow.
		fsystem.SendMessage("SetAfterTive");
		// Turning the sfactor Animator on starts its animation; this class never turns it off
		// again.
		transform.Find("sfactor").GetComponent<Animator>().enabled = true;
		// WaitForSeconds counts scaled time, so with a time scale of 0 the parent never reaches
		// fusiwar.
		yield return new WaitForSeconds(1);
		transform.parent.gameObject.GetComponent<Animator>().Play("fusiwar");

	}

	public void SetGoneCard() {
		fsystem.SendMessage("SetAfterTive");
	}

	/// <summary>
	/// Shows warning 1, whose buy button ClickedWarningBuy routes to PressedAddNeo.
	/// </summary>
	public void EnoughPrice() {
		SetWarningParameters(1);
	}

	/// <summary>
	/// Reverses SetWarningParameters by hiding warning and returning from alldeact to allact.
	/// warningId is kept, so a later buy click still uses the old reason.
	/// </summary>
	public void WarningClose() {
		transform.Find("warning").gameObject.SetActive(false);
		GetComponent<Animator>().Play("allact");
	}

	/// <summary>
	/// Stores id before the panel appears so that ClickedWarningBuy can route the later click, then
	/// plays alldeact and shows the warning child.
	/// </summary>
	void SetWarningParameters(int id) {
		warningId = id;
		SetWarningLisan(id);
		GetComponent<Animator>().Play("alldeact");
		transform.Find("warning").gameObject.SetActive(true);
	}

	/// <summary>
	/// Messages the parent, not fsystem. Any id other than 1 or 2, including the initial 0, falls
	/// through the switch with no action.
	/// </summary>
	public void ClickedWarningBuy () {
		switch (warningId) {
		case 1:
			transform.parent.SendMessage("PressedAddNeo");
			break;

		case 2:
			transform.parent.SendMessage("PressedAddCard");
			break;
		}
	}

	public void ClickedAddCard () {
	}

	public void PressedCost() {
		fsystem.SendMessage("BCCostCharacter");
	}

	void SetWarningLisan(int id) {
	}

	/// <summary>
	/// Reads lisanid, which is 0 when the key is absent, and writes seven labels for that value.
	/// The sfactor and fusecard captions are each split over a text child and its nested text
	/// child, and in every branch the back and tfh labels get the same string.
	/// </summary>
	void OtherTexts() {
		int lisanid = PlayerPrefs.GetInt("lisanid");
		switch (lisanid) {
		case 5:
			// Every case sets the same seven Text components in the same order, so a new label
			// must be added to each case and to the default.
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Nível do";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Placar";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Cartas de";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Força";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Costas";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SELECIONADO";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Costas";
			break;
			
		case 4:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Nivel de";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Puntuación";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Cartas de";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Fuerza";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Espalda";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SELECCIONADO";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Espalda";
			break;
			
		case 8:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Skor";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Çarpanı";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Güç";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Kartları";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Geri";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SEÇİLDİ";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Geri";
			break;
			
		case 3:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Moltipl.";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "di Punteggio";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Schede";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "di Potenza";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Indietro";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SELEZIONATO";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Indietro";
			break;
			
		case 1:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Ergebnis";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Level";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Power";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "karte";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Zurück";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "BESTÄTIGT";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Zurück";
			break;
			
		case 10:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "أحرز";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "هدفاً";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "بطاقة";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "السلطة";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "الى الخلف";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "مختار";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "الى الخلف";
			break;
			
		case 2:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Multipl.";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "de Score";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Cartes";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Puissance";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Arrière";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "Sélectionné";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Arrière";
			break;
			
		case 7:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Skor";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Kartu";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Kekuatan";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Kembali";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SUDAH TERPILIH";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Kembali";
			break;
		
		case 6:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "स्कोर";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "मल्टीप्लायर";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "पॉवर";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "कार्ड";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "पीछे";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "चयनित";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "पीछे";
			break;
			
		case 9:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Score";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Power";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Cardukal";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Pinnottu";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "THIRANJEDUTHU";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Pinnottu";
			break;

		// Cases cover 1 to 10, so this branch handles 0, negatives and anything above 10 with the
		// English labels.
		default:
			transform.Find("sfactor").Find("text").gameObject.GetComponent<Text>().text = "Score";
			transform.Find("sfactor").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Multiplier";
			transform.Find("fusecard").Find("text").gameObject.GetComponent<Text>().text = "Power";
			transform.Find("fusecard").Find("text").Find("text").gameObject.GetComponent<Text>().text = "Cards";
			transform.Find("bupper").Find("objects").Find("back").Find("text").gameObject.GetComponent<Text>().text = "Home";
			transform.Find("cost").Find("select").gameObject.GetComponent<Text>().text = "SELECTED";
			transform.Find("trah").Find("tfh").Find("text").gameObject.GetComponent<Text>().text = "Home";
			break;
		}
	}
}
