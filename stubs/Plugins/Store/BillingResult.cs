// Stand-in for the Android in-app billing plug-in's result, inventory, product and purchase types.
using System.Collections.Generic;

public class BillingResult
{
	public const int OK = 0, USER_CANCELED = 1, ITEM_NOT_OWNED = 8;

	public readonly int response;
	public readonly string message;
	public readonly GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess
	{
		get { return response == OK; }
	}
}

public class AndroidInventory
{
	public readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public readonly List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}

public class GoogleProductTemplate
{
	public string SKU, price, priceAmountMicros, priceCurrencyCode;
}

public class GooglePurchaseTemplate
{
	/// <summary>
	/// Only the Purchased state exists here, while Google Play purchases can also be canceled or
	/// refunded.
	/// </summary>
	public enum GoogleUnityPurchaseState { Purchased }

	public string SKU;
	public GoogleUnityPurchaseState state;
}
