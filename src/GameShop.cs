/*
 * Drives the shop window: localizes its labels on enable, closes on back or escape, shows and
 * hides a warning panel, and routes purchase and page requests by SendMessage to the parent,
 * siblings or child groups. Buttons reach it through ShopCost, which passes a product index to
 * WantedProduct, and through warning panels that call WarningClose and ClickedWarningBuy. The
 * warsid field ties SetWarning to Update: while a warning is up, escape closes it instead of the
 * shop. net is filled asynchronously by CheckConnection and read by WantedProduct.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameShop : MonoBehaviour {
	public RectTransform goo;
	public Transform bgroup;
	/// <summary>
	/// Outcome of the last finished CheckConnection: 0 until one finishes, 1 on success, -1 on
	/// request error.
	/// </summary>
	private int net;

	/// <summary>
	/// 0 means goo is waiting for a touch and -1 that it is already hidden; an int field starts at
	/// 0, so goo hides on the first touch even if SetStart is never called.
	/// </summary>
	private int gostate;
	/// <summary>
	/// Set in Awake; with several shops, the last one to wake is kept.
	/// </summary>
	public static GameShop ginstance;


	void Awake()
	{

		ginstance=this;
	}
	
	void OnEnable() {
		SetLisan ();
		if(GoogleAnalytics.instance!=null)
		GoogleAnalytics.instance.LogScreen("Shop Scene");
	}

	public void SetStart()
	{
		gostate=0;
	}
	
	void Update()
	{
		
		// A touch beginning this frame hides goo; later touches skip this block because gostate is
		// -1.
		if(gostate==0)
		{
			foreach (Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					goo.gameObject.SetActive(false);
					gostate=-1;
				}
			}
		}
		
		
		if((Input.GetKeyDown(KeyCode.Backspace))||(Input.GetKeyDown(KeyCode.Escape)))
		{
			
			// warsid is 0 exactly when SetWarning or ClickedWarningBuy has cleared the warning
			// panel.
			if(warsid==0)
				transform.parent.SendMessage("OffShop");
			else
				transform.Find("warning").GetComponent<Animator>().Play("cclose");
			
		}
		
	}

	public void PressedClose(){
		transform.parent.SendMessage("OffShop");
	}




	public void SendStarterPack()
	{
	}
	
	
	/// <summary>
	/// OnDefault stops the animator; CloseDown restarts it and plays the closed state.
	/// </summary>
	public void OnDefault(){
		gameObject.GetComponent<Animator>().enabled=false;
	}
	
	public void CloseDown(){
		gameObject.GetComponent<Animator>().enabled=true;
		gameObject.GetComponent<Animator>().Play("closed");
		
	}

	/// <summary>
	/// StartCoroutine returns at the request's yield, so the net test reads an earlier check's
	/// outcome; with no finished check net is 0 and the purchase goes ahead.
	/// </summary>
	public void WantedProduct(int pid)
	{
		StartCoroutine(CheckConnection());
		if(net==-1)
		{
			return;
		}
		// pid must be 0 to 8 to index products, or the lookup throws.
		iPaymnetManager.purchase(products[pid]);
	}

	/// <summary>
	/// Nine store identifiers in three groups of three, indexed by pid.
	/// </summary>
	private static readonly string[] products = {
		iPaymnetManager.iTitan1, iPaymnetManager.iTitan2, iPaymnetManager.iTitan3,
		iPaymnetManager.iNeogen1, iPaymnetManager.iNeogen2, iPaymnetManager.iNeogen3,
		iPaymnetManager.iToken1, iPaymnetManager.iToken2, iPaymnetManager.iToken3 };
	
	private int warsid;
	/// <summary>
	/// Ids 1 and 2 show the warning and hide the caption close button, 0 reverses that, and any
	/// other id only updates warsid.
	/// </summary>
	private void SetWarning(int id)
	{
		warsid=id;
		if((warsid==1)||(warsid==2))
		{
			transform.Find ("caption").Find("close").gameObject.SetActive(false);
			transform.Find ("warning").gameObject.SetActive(true);
		}
		else if(warsid==0)
		{
			transform.Find ("warning").gameObject.SetActive(false);
			transform.Find ("caption").Find("close").gameObject.SetActive(true);
		}


			
	}
	
	/// <summary>
	/// Returns false only when the device reports no network reachability; no server is contacted.
	/// </summary>
	public bool   IsInternetConnection ()
	{
		bool toReturn = true;
		
		if(Application.internetReachability == NetworkReachability.NotReachable){
			toReturn = false;
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Only the request outcome is used: any error sets net to -1, otherwise 1.
	/// </summary>
	IEnumerator CheckConnection()
	{
		WWW www = new WWW("http://www.google.com");
		yield return www;
		
		
		if (www.error != null)
		{
			net=-1;
		}
		else
		{
			net=1;
		};
		
	}

	public void WarningClose()
	{
		SetWarning(0);
	}

	private void SetScrollPosition(int id)
	{
	}
	
	/// <summary>
	/// AddToken, AddCard and BuyNeogen each ask bgroup to open one page.
	/// </summary>
	public void AddToken()
	{
		bgroup.SendMessage("OpenTokenPage");

	}


	public void AddCard()
	{
		bgroup.SendMessage("OpenCardPage");
		
	}



	public void BuyNeogen()
	{
		bgroup.SendMessage("OpenNeoPage");

	}
	/// <summary>
	/// lisanid selects the label set; a missing key reads as 0 and, like any unlisted id, falls to
	/// default. Every branch writes the same four labels: caption, warning text, warning buy button
	/// and product header.
	/// </summary>
	private void SetLisan()
	{
		int lisan=PlayerPrefs.GetInt("lisanid");
		switch(lisan)
		{
		case 5:	transform.Find("caption").Find("cap").GetComponent<Text>().text="LOJA";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Você não tem TITAN BOR suficiente. \n Pode comprá-lo na loja.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Comprar";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="ESCOLHA SUA CARTA";
			break;
		case 4:	transform.Find("caption").Find("cap").GetComponent<Text>().text="TIENDA";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="No tienes suficiente TITAN BOR. \n Puedes comprarlo en la tienda.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Comprar";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="ELİGE TU CARTA";
			break;
		case 8:	transform.Find("caption").Find("cap").GetComponent<Text>().text="DÜKKAN";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Yeterli TITAN BOR'a sahip değilsin! \n Mağazadan alabilirsin.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Satın Al";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="KARTINI SEÇ";
			break;
		case 3:	transform.Find("caption").Find("cap").GetComponent<Text>().text="NEGOZIO";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Non tieni sufficiente TITAN BOR. \n Puoi comprarlo nel negozio.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Negozio";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="Seleziona tu scheda";
			break;
		case 9:	transform.Find("caption").Find("cap").GetComponent<Text>().text="KEDAI";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Anda tidak mempunyai TITAN BOR yang mencukupi! \n Anda boleh membelinya daripada kedai.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Vangikkuka";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="CHOOSE YOUR CARD";
			break;
		case 6: transform.Find("caption").Find("cap").GetComponent<Text>().text="दुकान";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="आपके पास पर्याप्त TITAN BORs नहीं हैं! \n आप इन्हें स्टोर से खरीद सकते हैं.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="खरीदें";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="CHOOSE YOUR CARD";
			break;	
		case 7:	transform.Find("caption").Find("cap").GetComponent<Text>().text="TOKO";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Kamu tidak memiliki cukup TITAN BOR! \n Kamu dapat membelinya di toko.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Membeli";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="CHOOSE YOUR CARD";
			break;
		case 2: transform.Find("caption").Find("cap").GetComponent<Text>().text="MAGASIN";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Tu n'as pas assez TITAN BOR! \n Tu peux l'acheter dans le magasin.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Acheter";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="Sélectionne ta carte";
			break;
		case 10: transform.Find("caption").Find("cap").GetComponent<Text>().text="متجر";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="!TİTAN BOR لم يكن لديك ما يكفي من \n .يمكنك شرائه في المتجر";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="يشترى";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="CHOOSE YOUR CARD";
			break;			
		case 1:	transform.Find("caption").Find("cap").GetComponent<Text>().text="SHOP";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="Du hast nicht genügend TITAN BOR! \n Du kannst es im Store kaufen.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Kaufen";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="Karte wählen";
			break;
		default: transform.Find("caption").Find("cap").GetComponent<Text>().text="SHOP";
			transform.Find("warning").Find("bg").Find("text").GetComponent<Text>().text="You don't have enough TITAN BOR! \n You can buy it in the store.";
			transform.Find("warning").Find("bg").Find("shop").Find("text").GetComponent<Text>().text="Buy";
			transform.Find("product").Find("scroller").Find("oncef").Find("txt").GetComponent<Text>().text="CHOOSE YOUR CARD";
			break;
			
		}



	}

	/// <summary>
	/// Id 2 opens the warning panel.
	/// </summary>
	public void NoEnoughGem()
	{	
		SetWarning(2);
	}
	
	/// <summary>
	/// Hides the warning just as SetWarning(0) would, then asks the bugroup child to open its store
	/// with -1.
	/// </summary>
	public void ClickedWarningBuy()
	{
		warsid=0;
		transform.Find("warning").gameObject.SetActive(false);
		transform.Find ("caption").Find("close").gameObject.SetActive(true);
		transform.Find("bugroup").SendMessage("StoreBuPressedDown",-1);

	}

	/// <summary>
	/// Gift type 1 here and 2 in PurchaseIso, both sent to the sibling bupper/objects.
	/// </summary>
	public void PurchaseGem()
	{
		transform.parent.Find("bupper").Find("objects").SendMessage("BuyedGift",1);
	}
	
	public void PurchaseIso()
	{
		transform.parent.Find("bupper").Find("objects").SendMessage("BuyedGift",2);
	}



	/// <summary>
	/// The three packs go to the product scroller as StarterPack, ActionPack and GoldenPack
	/// messages.
	/// </summary>
	public void PurchasePack1()
	{
		transform.Find("product").Find("scroller").SendMessage("StarterPack");
	}
	
	public void PurchasePack2()
	{
		transform.Find("product").Find("scroller").SendMessage("ActionPack");
	}
	
	public void PurchasePack3()
	{
		transform.Find("product").Find("scroller").SendMessage("GoldenPack");
	}


}
