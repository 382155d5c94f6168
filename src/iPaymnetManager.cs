/*
 * Registers twelve product IDs with the Android in-app purchase client, then connects. After a
 * successful setup it requests product details and marks itself initialized once they arrive. A
 * purchase begins through purchase, which arms a static flag. A successful purchase event then
 * adds gems, iso or spin tokens to PlayerPrefs counts, or messages the shop instance for packs.
 * All state is static, so the init run from Start is shared with any direct static calls.
 */
using UnityEngine;

public class iPaymnetManager : MonoBehaviour {
	public const string iTitan1 = "com.telvitix.titan1";
	public const string iTitan2 = "com.telvitix.titan2";
	public const string iTitan3 = "com.telvitix.titan3";

	public const string iNeogen1 = "com.telvitix.neogen1";
	public const string iNeogen2 = "com.telvitix.neogen2";
	public const string iNeogen3 = "com.telvitix.neogen3";

	public const string iToken1 = "com.telvitix.spin1";
	public const string iToken2 = "com.telvitix.spin2";
	public const string iToken3 = "com.telvitix.spin3";

	public const string iPack1 = "com.telvitix.pack1";
	public const string iPack2 = "com.telvitix.pack2";
	public const string iPack3 = "com.telvitix.pack3";

	/// <summary>
	/// Starts at 0 and purchase sets it to 1. Crediting a purchase moves it to 2, so only one
	/// successful purchase result is credited per purchase call.
	/// </summary>
	static int pressedp = 0;

	/// <summary>
	/// Becomes true only after product details load successfully, and is read through isInited.
	/// </summary>
	private static bool _isInited = false;

	void Start () {
		init ();
	}

	//--------------------------------------
	// Initialize
	//--------------------------------------

public	static void init() {

		// All twelve IDs are added before Connect is called at the end of init.
		AndroidInAppPurchaseManager.Client.AddProduct(iTitan1);
		AndroidInAppPurchaseManager.Client.AddProduct(iTitan2);
		AndroidInAppPurchaseManager.Client.AddProduct(iTitan3);

		AndroidInAppPurchaseManager.Client.AddProduct(iNeogen1);
		AndroidInAppPurchaseManager.Client.AddProduct(iNeogen2);
		AndroidInAppPurchaseManager.Client.AddProduct(iNeogen3);
	
		AndroidInAppPurchaseManager.Client.AddProduct(iToken1);
		AndroidInAppPurchaseManager.Client.AddProduct(iToken2);
		AndroidInAppPurchaseManager.Client.AddProduct(iToken3);

		AndroidInAppPurchaseManager.Client.AddProduct(iPack1);
		AndroidInAppPurchaseManager.Client.AddProduct(iPack2);
		AndroidInAppPurchaseManager.Client.AddProduct(iPack3);


		// These are static handlers added with +=, so each further call to init attaches them
		// again.
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		
		
		// The setup result comes back through ActionBillingSetupFinished, which OnBillingConnected
		// handles.
		AndroidInAppPurchaseManager.Client.Connect();
	}

	//--------------------------------------
	// Puchasing
	//--------------------------------------


	//for testing: android.test.purchased , android.test.canceled
public	static void purchase(string SKU) {
		// Arms the flag that OnProcessingPurchasedProduct checks before it credits anything.
		pressedp = 1;
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}

	//--------------------------------------
	// Consume
	//--------------------------------------

public	static void consume(string SKU) {
		// Only forwards to the client and changes no local state.
		AndroidInAppPurchaseManager.Client.Consume(SKU);
	}
	
	//--------------------------------------
	// Get / Set
	//--------------------------------------

	public static bool isInited {
		get { return _isInited;}
	}

	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------

	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		//here you can process your product, unlock achivment, etc

		if (pressedp == 1)
						pressedp = 2;
				else
						return;
		
		// PlayerPrefs.GetInt returns 0 for a missing key. For example, with gemcnt at 40, iTitan2
		// leaves 140 and sends PurchaseGem.
		if(purchase.SKU.Equals(iTitan1))
		{
			int gcnt = PlayerPrefs.GetInt("gemcnt");
			gcnt +=25;
			PlayerPrefs.SetInt("gemcnt",gcnt);
			GameShop.ginstance.SendMessage("PurchaseGem");
		}
		else if(purchase.SKU.Equals(iTitan2))
		{
			int gcnt = PlayerPrefs.GetInt("gemcnt");
			gcnt +=100;
			PlayerPrefs.SetInt("gemcnt",gcnt);

			GameShop.ginstance.SendMessage("PurchaseGem");
		}
		else if(purchase.SKU.Equals(iTitan3))
		{
			int gcnt = PlayerPrefs.GetInt("gemcnt");
			gcnt +=250;
			PlayerPrefs.SetInt("gemcnt",gcnt);
			
			GameShop.ginstance.SendMessage("PurchaseGem");
		}
		
		else if(purchase.SKU.Equals(iNeogen1))
		{
			int isocnt = PlayerPrefs.GetInt("isocnt");
			// The three Neogen tiers add 250000, 500000 and 1000000 to isocnt.
			isocnt +=250000;
			PlayerPrefs.SetInt("isocnt",isocnt);
			GameShop.ginstance.SendMessage("PurchaseIso");
		}
		else if(purchase.SKU.Equals(iNeogen2))
		{
			int isocnt = PlayerPrefs.GetInt("isocnt");
			isocnt +=500000;
			PlayerPrefs.SetInt("isocnt",isocnt);
			GameShop.ginstance.SendMessage("PurchaseIso");
		}
		else if(purchase.SKU.Equals(iNeogen3))
		{
			int isocnt = PlayerPrefs.GetInt("isocnt");
			isocnt +=1000000;
			PlayerPrefs.SetInt("isocnt",isocnt);
			GameShop.ginstance.SendMessage("PurchaseIso");
		}

		else if(purchase.SKU.Equals(iToken1))
		{
			// The three token tiers add 10, 25 and 75 to spintoken and send no message.
			int tcnt = PlayerPrefs.GetInt("spintoken");
			tcnt +=10;
			PlayerPrefs.SetInt("spintoken",tcnt);
		}
		else if(purchase.SKU.Equals(iToken2))
		{
			int tcnt = PlayerPrefs.GetInt("spintoken");
			tcnt +=25;
			PlayerPrefs.SetInt("spintoken",tcnt);
		}
		else if(purchase.SKU.Equals(iToken3))
		{
			int tcnt = PlayerPrefs.GetInt("spintoken");
			tcnt +=75;
			PlayerPrefs.SetInt("spintoken",tcnt);
		}
		else if(purchase.SKU.Equals(iPack1))
		{
			// Packs only send a message, and any reward is left to the GameShop object's handler.
			GameShop.ginstance.SendMessage("PurchasePack1");
		}
		else if(purchase.SKU.Equals(iPack2))
		{
			GameShop.ginstance.SendMessage("PurchasePack2");
		}
		else if(purchase.SKU.Equals(iPack3))
		{
			GameShop.ginstance.SendMessage("PurchasePack3");
		}
	}

	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		//here you can process your product, enable gameplay function, etc
	}
	
	/// <summary>
	/// A failed result is dropped without touching pressedp, so the flag stays at 1 and the next
	/// successful purchase event is still credited.
	/// </summary>
	private static void OnProductPurchased(BillingResult result)  {
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		}
	}
	
	private static void OnProductConsumed(BillingResult result) {
	}
	
	
	
	private static void OnBillingConnected(BillingResult result)  {
		// Removes itself first, so one setup result is handled per subscription.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if(result.isSuccess) {
			// On a failed setup nothing is retried and isInited stays false.
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;

		}
	}

	
	private static void OnRetrieveProductsFinised(BillingResult result)  {
		// Removes itself before checking the result, so a failed load leaves isInited false.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if(result.isSuccess) {
			_isInited = true;
		}
	}
	
	
}
