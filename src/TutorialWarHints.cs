/*
 * Shows one of two tutorial hints in a panel and closes it through an ancestor animator. The
 * object's name decides both the text and the close path: OnEnable picks hint type 0 for spwar and
 * 1 otherwise, and PressedClose acts only for spwar or fwar. Closing also records a tutype value
 * in PlayerPrefs, and PressedBuy forwards to a parent handler of ClickedWarningBuy.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialWarHints : MonoBehaviour {
	
	void OnEnable() {
		// Only the exact name spwar gives type 0, so fwar and any other name get the second hint.
		if(name.Equals("spwar"))
		SetLisan (0);
		else
		SetLisan (1);	
	}

	public void PressedClose()
	{

		// spwar stores tutype 2 and plays spinclose on the grandparent's Animator.
		if(name.Equals("spwar")){
			PlayerPrefs.SetInt("tutype",2);
			transform.parent.parent.GetComponent<Animator>().Play("spinclose");
		}
		else if(name.Equals("fwar"))
		{
			// fwar stores tutype 3 and plays fusihome one level higher, on the great-grandparent;
			// any other name leaves both untouched.
			PlayerPrefs.SetInt("tutype",3);
			transform.parent.parent.parent.GetComponent<Animator>().Play("fusihome");
		}
	}
	
	/// <summary>
	/// SendMessage reaches only the parent; if no component there has that method, Unity reports an
	/// error by default.
	/// </summary>
	public void PressedBuy()
	{	
		transform.parent.SendMessage("ClickedWarningBuy");
	}
	
	/// <summary>
	/// type 0 selects the spin-token hint and any other value the power-card hint; lisanid picks
	/// the language set.
	/// </summary>
	private void SetLisan(int type)
	{
		// Read on each enable, so a changed language setting applies the next time the panel is
		// shown.
		int lisan=PlayerPrefs.GetInt("lisanid");
		switch(lisan)
		{

		// Each case writes both the text and the caption under bg; if bg, text or cap is missing,
		// Find returns null and the access throws.
		case 5:if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Você pode ganhar prêmios-surpresa na máquina de prêmios. \n Para aumentar as suas chances é preciso adquirir mais SPIN TOKENs.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Usando as cartas de força você pode aumentar a pontuação do seu personagem.";
				// The unbraced if/else covers only the text assignment, so in every case this
				// caption line runs for both types.
				transform.Find("bg").Find("cap").GetComponent<Text>().text="DICA";
				break;
		case 4:if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Puedes ganar premios sorpresa en la máquina de premios. \n Para aumentar tu suerte necesitas adquirir más SPIN TOKENs.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Utilizando las cartas de fuerza puedes aumentar la puntuación de tu caracter.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="CONSEJO";
				break;
		case 8:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Ödül makinesi sayesinde sürpriz hediyeler kazanabilirsin. \n Şansını artırmak için daha fazla SPIN TOKEN almalısın.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Güç kartları sayesinde karakterinin skor seviyesini yükseltebilirsin.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="İPUCU";
				break;
		case 3:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Tu puoi vincere premi a sorpresa nella Macchina di Premio. \n Per aumentare le possibilità devi comprare più SPIN TOKEN.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Tu puoi migliorare il livello di punteggio dal tuo personaggio utilizzando le schede di potenza.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="CONSIGLIO";
				break;	
		case 9:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Anda boleh memenangi hadiah kejutan sebagai penghargaan daripada mesin anugerah. \n Anda harus membeli SPIN TOKEN yang lebih untuk meningkatkan peluang anda.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Anda boleh meningkatkan tahap skor karakter anda dengan kad-kad kekuatan.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="PETUA";
			break;
		case 6: if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="पुरस्कार मशीन के ज़रिए आप अचानक उपहार जीत सकते हैं. \n अपने जीतने की संभावना को बढाने के लिए आपको SPIN TOKENs ज़रूर खरीदने होंगे.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="शक्ति कार्ड्स की मदद से आप अपने चरित्र के स्कोर स्तर को बढ़ा सकते हैं.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="संकेत";
			break;	
		case 7:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Kamu bisa menang hadiah kejutan dalam reward machine. \n Kamu harus mendapatkan lebih banyak token SPIN untuk meningkatkan kesempatanmu.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Kamu dapat meningkatkan tingkat nilai karaktermu dengan menggunakan kartu kekuasaan.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="İSYARAT";
			break;
		case 2:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Tu peux gagner une récompense surprise dans la Machine de Récompense. \n Pour augmenter tes chances tu dois acheter plus de SPIN TOKEN.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="En achetant  les cartes puissance tu peux améliorer le niveau de score de ton personnage.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="CONSEIL";
			break;
		case 10: if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text=".أكثر لزيادة فرصك SPIN TOKEN يمكنك فوز هدايا مفاجأة في جهاز مكافأة. يجب أن تحصل على";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text=".يمكنك رفع مستوى الهدف للشخصية الخاصة بك من خلال استخدام بطاقات القوة";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="تلميح";
			break;
				
		case 1:	if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="Du kannst durch die Preismaschine Überraschungen gewinnen. \n Um deine Chance zu erhöhen brauchst du mehrere SPIN TOKEN.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="Durch die Powerkarten kannst du dein Level-Score erhöhen.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="HINWEIS";
				break;
		// Reached for lisanid 0, which a missing key also gives, or any id not listed above.
		default:if(type==0)
				transform.Find("bg").Find("text").GetComponent<Text>().text="You can win surprise gifts in the reward machine. \n You must get more SPIN TOKENs to increase your chances.";
				else
				transform.Find("bg").Find("text").GetComponent<Text>().text="You can raise the score level of your character by using the power cards.";
				transform.Find("bg").Find("cap").GetComponent<Text>().text="HINT";
			break;
			
		}
		
		
		
	}
}
