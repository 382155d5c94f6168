/*
 * Drives a three-reel reward spinner panel. A spin press checks the stored spin token count.
 * SpinPressedUp then spends a token, raises a saved spin counter and starts the StartRolling
 * coroutine, which animates the reels and reveals them one by one through Comes. Each reveal asks
 * SetProgramedLuck for that reel's symbol, which uses the counter to force set outcomes on certain
 * spins and picks random symbols otherwise. LookAnalize then scores the reels and DefineGift turns
 * the score into a prize shown by Setgift, while GoneGift passes that prize on and the rolling
 * field blocks close and spin input as the reels move.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Parse;

public class BCRewardMachine : MonoBehaviour {
	/// <summary>
	/// Set to 1 for the whole StartRolling coroutine and back to 0 after the last reel is revealed;
	/// while it is nonzero, close and spin presses return early.
	/// </summary>
	private int rolling  = 0;
	public RectTransform bupper;
	
	/// <summary>
	/// Set to 1 when the player goes to buy tokens, so OnEnable reopens straight into the add-token
	/// animation instead of rebuilding texts; ClosePressedDown resets it to 0.
	/// </summary>
	int closemode = 0;

	[HideInInspector]
	public AudioSource mfx;
	
	public Text tokenArea;
	
	public RectTransform[] spinner;
	public RectTransform given;
	public RectTransform copy;
	public Sprite[] gimge;

	/// <summary>
	/// Prize from the last spin as {type, count}, where type 0 pairs with the first sprite and type
	/// 1 with the second; it stays null until a spin finishes and is the array passed to AddedGift.
	/// </summary>
	int[] values;

	/// <summary>
	/// Number of spins made, saved under "tospco"; SetProgramedLuck forces outcomes when it reads
	/// 3, 4, 7 or 8.
	/// </summary>
	int tospco;
	int tutotyp;
	/// <summary>
	/// Symbol for each reel in the current spin: -1 before the reveal, then 0 or 1.
	/// </summary>
	int[] sames;

	string[] texts;

	/// <summary>
	/// One Random.Range(0,5) draw made when reel 0 is revealed and reused for reels 1 and 2, so all
	/// three reels agree on whether a forced result applies; draws 0 and 1 (two chances in five)
	/// trigger it.
	/// </summary>
	int isnow;
	
	/// <summary>
	/// Runs each time the panel is shown and reloads the counters from PlayerPrefs, so changes
	/// stored while it was hidden are picked up.
	/// </summary>
	void OnEnable(){
		if(closemode == 1){
			SetReDefault();
		}else{
			SetDefault();
		}
		tospco = PlayerPrefs.GetInt("tospco");
		tutotyp = PlayerPrefs.GetInt("tutype");

		if(GoogleAnalytics.instance != null){
			GoogleAnalytics.instance.LogScreen("Spin Scene");
		}
	}
	
	/// <summary>
	/// Applies localized texts and shows the token count as "x" plus the number; with no tokens
	/// left it goes straight to the add-token animation.
	/// </summary>
	public void SetDefault(){
		SetLisan();
		
		int cntt = PlayerPrefs.GetInt("spintoken");
		tokenArea.text = "x"+cntt;
		if(cntt <= 0){
			transform.GetComponent<Animator>().Play("addmove");
		}
	}
	public void SetReDefault(){
		transform.GetComponent<Animator>().Play("addmove");
	}



	/// <summary>
	/// Ignored during a spin. It only starts the close animation; ClosePressed does the actual
	/// reset.
	/// </summary>
	public void ClosePressedDown(){
		if(rolling != 0){
			return;
		}
		closemode = 0;
		transform.GetComponent<Animator>().Play("close");
	}
	
	/// <summary>
	/// Returns every reel to its question-mark face and hides the prize before asking the root
	/// animator to go home.
	/// </summary>
	public void ClosePressed(){
		for(int i = 0; i < spinner.Length; i++){
			spinner[i].Find("ques").gameObject.SetActive(true);
			spinner[i].Find("come").gameObject.SetActive(false);
		}
		given.gameObject.SetActive(false);
		transform.root.GetComponent<Animator>().Play("rehome");
	}
	
	
	/// <summary>
	/// Ignored while rolling. Picks the animation by token count: above zero plays "nodone", zero
	/// or less plays "done"; the token is spent later, in SpinPressedUp.
	/// </summary>
	public void SpinPressedDown(){
		if(rolling != 0){
			return;
		}
		int cntt = PlayerPrefs.GetInt("spintoken");
		if(cntt > 0){
			transform.GetComponent<Animator>().Play("nodone");
		}else{
			transform.GetComponent<Animator>().Play("done");
		}
	}

	public void SpinPressedUp(){
		// Players whose tutorial stage is below 2 also trigger the parent's "spinned" animation.
		if(PlayerPrefs.GetInt("tutype") < 2){
			transform.parent.GetComponent<Animator>().Play("spinned");
		}
		int cntt = PlayerPrefs.GetInt("spintoken");
		// Decrements and saves with no bounds check here; the count test happens in
		// SpinPressedDown.
		cntt--;
		tokenArea.text = "x"+cntt;
		
		PlayerPrefs.SetInt("spintoken",cntt);
		// The counter is raised before rolling, so SetProgramedLuck sees this spin's number; for
		// example, the third spin after a reset reads 3.
		tospco++;
		PlayerPrefs.SetInt("tospco",tospco);
		// Makes the next Comes(0) redraw the shared chance.
		isnow = -1;
		StartCoroutine(StartRolling());
	}
	
	public void SpinPressedNoRolly(){
		transform.GetComponent<Animator>().Play("openwar");
	}

	
	/// <summary>
	/// Reels start 0.05 s apart. Reel 0 stops at about 1.6 s, reel 1 at 2.1 s and reel 2 at 2.6 s,
	/// each with a click 0.1 s earlier. The reveals must run in the order 0, 1, 2 because reel 2's
	/// symbol check reads reels 0 and 1.
	/// </summary>
	IEnumerator StartRolling(){

		rolling = 1;
		given.gameObject.SetActive(false);
		// Rebuilt each spin so no symbol from the previous spin leaks into the comparison.
		sames = new int[3];
		for(int i = 0; i < 3; i++){
			sames[i] = -1;
		}
		
		Roolling(0);
		spinner[0].audio.Play();
		yield return new WaitForSeconds(0.05f);

		Roolling(1);
		yield return new WaitForSeconds(0.05f);

		Roolling(2);
		yield return new WaitForSeconds(1.4f);
		mfx.audio.PlayOneShot(mfx.clip);
		
		yield return new WaitForSeconds(0.1f);
		Comes(0);
		yield return new WaitForSeconds(0.4f);

		mfx.audio.PlayOneShot(mfx.clip);
		yield return new WaitForSeconds(0.1f);
		Comes(1);
		yield return new WaitForSeconds(0.4f);

		mfx.audio.PlayOneShot(mfx.clip);
		yield return new WaitForSeconds(0.1f);
		Comes(2);
		// Input is unlocked before scoring, so the close button works while the prize animation
		// plays.
		rolling = 0;
		LookAnalize();
		
		transform.GetComponent<Animator>().Play("given");
	}

	
	void CloseQuess(int id){
		spinner[id].Find("ques").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the question-mark and result faces and restarts the reel's spin animation at normal
	/// speed.
	/// </summary>
	void Roolling(int id){
		CloseQuess(id);
		spinner[id].Find("come").gameObject.SetActive(false);
		spinner[id].gameObject.GetComponent<Animator>().speed = 1;
		spinner[id].gameObject.GetComponent<Animator>().SetTrigger("Rolly");
	}
	
	/// <summary>
	/// Picks the symbol first, then shows the second sprite for symbol 1 and the first for anything
	/// else; speed 0 freezes the reel animator before the rolling children are hidden and the
	/// result face is shown.
	/// </summary>
	void Comes(int id){
		SetProgramedLuck(id);
		switch(sames[id]){
		default :
			spinner[id].Find("come").GetComponent<Image>().sprite = gimge[0];
			break;
		case 1 :
			spinner[id].Find("come").GetComponent<Image>().sprite = gimge[1];
			break;
		}
		
		
		spinner[id].gameObject.GetComponent<Animator>().speed = 0;
		spinner[id].gameObject.GetComponent<Animator>().SetTrigger("NoRoll");
		
		spinner[id].Find("rol0").gameObject.SetActive(false);
		spinner[id].Find("rol1").gameObject.SetActive(false);
		
		spinner[id].Find("come").gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Writes the formatted count and the type's sprite to both the prize view and its copy, then
	/// shows the prize view.
	/// </summary>
	void Setgift(int type, int count){
		string cfn = BCTextOfNumber(count);
		given.Find("gift").GetComponent<Text>().text = cfn;
		copy.Find("text").GetComponent<Text>().text = cfn;
		switch(type){
		default :
			given.GetComponent<Image>().sprite = gimge[0];
			copy.GetComponent<Image>().sprite = gimge[0];
			break;
		case 1 :
			given.GetComponent<Image>().sprite = gimge[1];
			copy.GetComponent<Image>().sprite = gimge[1];
			break;
		}
		given.gameObject.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Finds the best match among the three reels. Each reel holds 0 or 1, so at least two always
	/// match and count is 2 or 3; for example {1,0,1} gives count 2, type 1.
	/// </summary>
	void LookAnalize(){
		int type = 0;
		int count = 0;
		
		if((sames[0] == sames[1]) && (sames[0] == sames[2])){
			count = 3; type = sames[0];
		}else if((sames[0] == sames[1])){
			count = 2; type = sames[0];
		}else if((sames[0] == sames[2])){
			count = 2; type = sames[0];
		}else if((sames[1] == sames[2])){
			count = 2; type = sames[1];
		}
		
		DefineGift(count, type);
	}
	
	/// <summary>
	/// Only three prizes exist: three of symbol 0 gives {0, 3000}, three of any other symbol gives
	/// {1, 3}, and a pair or no match gives {0, 500} whatever the symbol.
	/// </summary>
	void DefineGift(int count, int type){
		values = new int[2];
		switch(type){
		case 0 :
			switch(count){
			case 3 :
				values[0] = 0; values[1] = 3000;
				break;
			default :
				values[0] = 0; values[1] = 500;
				break;
			}
			break;
		default :
			switch(count){
			case 3 :
				values[0] = 1; values[1] = 3;
				break;
			default :
				values[0] = 0; values[1] = 500;
				break;
			}
			break;
		}
		Setgift(values[0],values[1]);
	}
	
	/// <summary>
	/// Formats a count with a comma every three digits and zero-pads the inner groups. For 1234567
	/// the low group is 567, then 1234 splits into 234 and 1, giving "1,234,567"; 3000 gives
	/// "3,000" because the low group 0 is padded to "000".
	/// </summary>
	string BCTextOfNumber(int cnt){
		string bcstr = string.Empty;
		// Values below 1000, negatives included, are used as they are.
		if(cnt < 1000){
			bcstr += cnt;
		}else if(cnt < 1000000){
			int v1 = cnt%1000;
			bcstr += v1;
			if(v1 < 10){
				bcstr = "00"+v1;
			}else if(v1 < 100){
				bcstr = "0"+v1;
			}
			v1 = cnt/1000;
			bcstr = v1+","+bcstr;
		}else if(cnt >= 1000000){
			int v1 = cnt%1000;
			bcstr += v1;
			if(v1 < 10){
				bcstr = "00"+v1;
			}else if(v1 < 100){
				bcstr = "0"+v1;
			}
			v1 = cnt/1000;
			int v2 = v1%1000;
			if(v2 < 10){
				bcstr = "00"+v2+","+bcstr;
			}else if(v2 < 100){
				bcstr = "0"+v2+","+bcstr;
			}else{
				bcstr = v2+","+bcstr;
			}
			v1 = v1/1000;
			bcstr = v1+","+bcstr;
		}
		return bcstr;
	}
	
	/// <summary>
	/// Sends the last prize array to bupper, which needs an AddedGift receiver; when the tokens are
	/// used up the panel moves to the add-token view.
	/// </summary>
	public void GoneGift(){
		bupper.SendMessage("AddedGift",values);
		int cntt = PlayerPrefs.GetInt("spintoken");
		if(cntt == 0){
			transform.GetComponent<Animator>().Play("addmove");
		}
	}
	
	
	public void WarningClose(){
		transform.GetComponent<Animator>().Play("closewar");
	}
	
	/// <summary>
	/// Marks closemode so that reopening the panel lands on the add-token view, then lets the
	/// parent handle the purchase.
	/// </summary>
	public void AddToken(){
		closemode = 1;
		transform.parent.SendMessage("PressedAddToken");
	}
	

	/// <summary>
	/// Same effect as AddToken, used from the warning dialog's buy button.
	/// </summary>
	public void ClickedWarningBuy(){
		closemode = 1;
		transform.parent.SendMessage("PressedAddToken");
	}


	/// <summary>
	/// Reads the language id from PlayerPrefs and fills the caption, token label, reward label,
	/// spin button, warning message and shop button. Ids with no case, 0 included, fall to the
	/// default texts, and every child path must exist or Find returns null.
	/// </summary>
	void SetLisan(){
		int lisanid = PlayerPrefs.GetInt("lisanid");
		switch(lisanid){
		case 5 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MÁQUINA DE PRÊMIOS";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Símbolo";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Prêmio :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Rodar";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Você não tem SPIN TOKEN suficiente.  \n Pode comprá-lo na loja.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Comprar";
			break;
		case 4 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MÁQUINA DE PREMIOS";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Simbólico";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Premio :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Girar";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "No tienes suficiente SPIN TOKEN.  \n Puedes comprarlo en la tienda.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Comprar";
			break;
		case 8 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "ÖDÜL MAKİNESİ";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Jeton";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Ödül :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Çevir";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Yeterli SPIN TOKEN'a sahip değilsin! \n Mağazadan alabilirsin.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Satın Al";
			break;
		case 3 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MACCHINA DI PREMIO";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Gettone";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Premio :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Gira";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Non tieni sufficiente SPIN TOKEN. \n Puoi comprarlo nel negozio.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Negozio";
			break;
		case 9 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MESIN GANJARAN";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Token";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Sammaanam :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Spin";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Anda tidak mempunyai SPIN TOKEN yang mencukupi! \n Anda boleh membelinya daripada kedai.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Vangikkuka";
			break;
		case 6 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "रिवार्ड मशीन";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "टोकन";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "रिवार्ड :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "घुमाएँ";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "आपके पास पर्याप्त SPIN TOKENs नहीं हैं! \n आप इन्हें स्टोर से खरीद सकते हैं.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "खरीदें";
			break;
		case 7 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MESIN PENGHARGAAN";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Token";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Penghrgaan :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Memutar";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Kamu tidak memiliki cukup SPIN TOKEN! \n Kamu dapat membelinya di toko.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Membeli";
			break;
		case 2 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "MACH. DE RÉCOMPENSE";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Jeton";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Récompense :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "File";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Tu n'as pas assez SPIN TOKEN! \n Tu peux l'acheter dans le magasin.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Acheter";
			break;
		case 10 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "REWARD MACHINE";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "رمز";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "مكافأة :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "س";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "!SPİN TOKEN لم يكن لديك ما يكفي من \n .يمكنك شرائه في المتجر";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "يشترى";
			break;
		case 1 :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "PREISMASCHINE";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Token";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Belohnung :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "Drehen";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "Du hast nicht genügend SPIN TOKEN \n Du kannst es im Store kaufen.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Kaufen";
			break;
		default :
			transform.Find("caption").Find("cap").GetComponent<Text>().text = "REWARD MACHINE";
			transform.Find("caption").Find("grouptoken").Find("text").GetComponent<Text>().text = "Spin Token";
			transform.Find("reward").Find("text").GetComponent<Text>().text = "Reward :";
			transform.Find("done").Find("imge").Find("spin").GetComponent<Text>().text = "SPIN";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text = "You don't have enough SPIN TOKEN! \n You can buy it in the store.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text = "Buy";
			break;
		}
	}

	
	/// <summary>
	/// Chooses the symbol for reel id. A tutorial stage below 2 always gives 1, so all three reels
	/// match for a {1, 3} prize. Otherwise the spin counter decides: 4 forces all 0 (3000), 8
	/// forces all 1 and resets the counter, 3 and 7 force those results with two-in-five odds, and
	/// other counts are random.
	/// </summary>
	void SetProgramedLuck(int id){
		if(tutotyp < 2){
			sames[id] = 1;
		}else{
			switch(tospco){
			case 3 :
				if(id== 0){
					isnow = Random.Range(0,5);
				}
				if(isnow < 2){
					sames[id] = 0;
					if(id == 2){
						// Changes only the field, not PlayerPrefs, so the next SpinPressedUp
						// raises it to 6 and saves that.
						tospco = 5;
					}
				}else{
					sames[id] = Random.Range(0,2);
					// Flipping reel 2 when it would complete a triple means unforced spins never
					// give three of a kind, only a pair.
					if((id == 2) && (sames[0] == sames[1]) && (sames[0] == sames[2])){
						if(sames[2] == 1){
							sames[2] = 0;
						}else{
							sames[2] = 1;
						}
					}
				}
				break;
			case 4 :
				sames[id] = 0;
				break;
			case 7 :
				if(id== 0){
					isnow = Random.Range(0,5);
				}
				if(isnow < 2){
					sames[id] = 1;
					if(id == 2){
						// Saved right away, so the next spin counts up from 1.
						tospco = 0;
						PlayerPrefs.SetInt("tospco",tospco);
					}
				}else{
					sames[id] = Random.Range(0,2);
					if((id == 2) && (sames[0] == sames[1]) && (sames[0] == sames[2])){
						if(sames[2] == 1){
							sames[2] = 0;
						}else{
							sames[2] = 1;
						}
					}
				}
				break;
			case 8 :
				sames[id] = 1;
				if(id == 2){
					tospco = 0;
					PlayerPrefs.SetInt("tospco",tospco);
				}
				break;
			default :
				sames[id] = Random.Range(0,2);
				if((id == 2) && (sames[0] == sames[1]) && (sames[0] == sames[2])){
					if(sames[2] == 1){
						sames[2] = 0;
					}else{
						sames[2] = 1;
					}
				}
				break;
			}
		}
		return;
	}
	
	
	/// <summary>
	/// Backspace or Escape closes the warning dialog when it is open and otherwise acts like the
	/// close button.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)){
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("openwar")){
				transform.Find("warning").GetComponent<Animator>().Play("cclose");
			}else{
				ClosePressedDown();
			}
		}
	}
}
