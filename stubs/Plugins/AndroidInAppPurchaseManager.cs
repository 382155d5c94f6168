// Stand-in for the Android billing plug-in (AndroidInAppPurchaseManager, BillingResult,
// GooglePurchaseTemplate): no store here. Connecting and retrieving products succeed; every purchase answers
// unpaid, unless a test's own call has made the next purchase paid. Answers arrive on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
	public BillingResult(bool success, GooglePurchaseTemplate purchase) { isSuccess = success; this.purchase = purchase; }
}

public class AndroidInAppPurchaseManager
{
	public static event Action<BillingResult> ActionProductPurchased = delegate { };
	public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
	public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };
	public static AndroidInAppPurchaseManager Client { get; } = new AndroidInAppPurchaseManager();

	readonly List<string> products = new List<string>();
	bool nextPaid;
	public List<string> Requested { get; } = new List<string>();

	internal static void Reset()
	{
		ActionProductPurchased = delegate { };
		ActionBillingSetupFinished = delegate { };
		ActionRetrieveProducsFinished = delegate { };
		Client.products.Clear();
		Client.Requested.Clear();
		Client.nextPaid = false;
	}

	public void AddProduct(string sku) { if (!products.Contains(sku)) products.Add(sku); }
	public void Connect() { Engine.Post(() => ActionBillingSetupFinished(new BillingResult(true, null))); }
	public void RetrieveProducDetails() { Engine.Post(() => ActionRetrieveProducsFinished(new BillingResult(true, null))); }
	public void Consume(string sku) { }

	/// <summary>For a test only: the next purchase is paid.</summary>
	public void PayNextPurchase() { nextPaid = true; }

	public void Purchase(string sku)
	{
		Requested.Add(sku);
		bool paid = nextPaid && products.Contains(sku);
		nextPaid = false;
		Engine.Post(() => ActionProductPurchased(new BillingResult(paid, new GooglePurchaseTemplate { SKU = sku })));
	}
}
