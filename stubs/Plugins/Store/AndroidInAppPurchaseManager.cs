// Stand-in for the Android in-app billing plug-in: setup and the product request finish at once with no product
// details and no purchases; every purchase answers not paid, unless a test calls AnswerPaidForTest(true).
using System;
using UnityEngine;

public class AndroidInAppPurchaseManager
{
	public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;

	static readonly AndroidInAppPurchaseManager _one = new AndroidInAppPurchaseManager();
	static bool _paid;

	public readonly AndroidInventory inventory = new AndroidInventory();

	public static AndroidInAppPurchaseManager Instance { get { return _one; } }

	public static AndroidInAppPurchaseManager instance { get { return _one; } }

	// Test-only: the following purchases answer paid (true) or not paid (false, the default).
	// Nothing in the game or the player calls it.
	public static void AnswerPaidForTest(bool paid)
	{
		_paid = paid;
	}

	public void AddProduct(string sku)
	{
	}

	public void LoadStore(string licenseKey)
	{
		Fire(ActionBillingSetupFinished, new BillingResult(BillingResult.OK, "Setup finished"));
	}

	public void RetrieveProducDetails()
	{
		Fire(ActionRetrieveProducsFinished, new BillingResult(BillingResult.OK, "Inventory loaded"));
	}

	public void purchase(string sku)
	{
		EngineHost.Report("[store] purchase " + sku + (_paid ? ": paid" : ": not paid"));
		if (!_paid)
		{
			Fire(ActionProductPurchased, new BillingResult(BillingResult.USER_CANCELED, "Not paid"));
			return;
		}
		var bought = new GooglePurchaseTemplate { SKU = sku, state = GooglePurchaseTemplate.GoogleUnityPurchaseState.Purchased };
		inventory.purchases.Add(bought);
		Fire(ActionProductPurchased, new BillingResult(BillingResult.OK, "Paid", bought));
	}

	public void Consume(string sku)
	{
		var owned = inventory.purchases.Find(p => p.SKU == sku);
		inventory.purchases.Remove(owned);
		Fire(ActionProductConsumed, owned != null
			? new BillingResult(BillingResult.OK, "Consumed", owned)
			: new BillingResult(BillingResult.ITEM_NOT_OWNED, "Not owned"));
	}

	static void Fire(Action<BillingResult> action, BillingResult result)
	{
		if (action != null)
		{
			action(result);
		}
	}
}
