// Stand-in for the Google Analytics v4 plug-in and its hit builders: each event and transaction is printed.
using System.Globalization;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	static GoogleAnalyticsV4 _one;

	public static GoogleAnalyticsV4 getInstance()
	{
		// Made on the first call here, whereas the plug-in hands back the component placed in the
		// scene.
		return _one ?? (_one = new GoogleAnalyticsV4());
	}

	/// <summary>
	/// Does nothing here, where the plug-in marks the start of a new analytics session.
	/// </summary>
	public void StartSession()
	{
	}

	public void LogEvent(EventHitBuilder hit)
	{
		EngineHost.Report(string.Format(CultureInfo.InvariantCulture, "[analytics] event category={0} action={1} label={2} value={3}",
			hit.Category, hit.Action, hit.Label, hit.Value));
	}

	public void LogTransaction(TransactionHitBuilder hit)
	{
		EngineHost.Report(string.Format(CultureInfo.InvariantCulture, "[analytics] transaction id={0} affiliation={1} revenue={2} tax={3} shipping={4} currency={5}",
			hit.Id, hit.Affiliation, hit.Revenue, hit.Tax, hit.Shipping, hit.Currency));
	}
}

public class EventHitBuilder
{
	internal string Category, Action, Label;
	internal long Value;

	public EventHitBuilder SetEventCategory(string category) { Category = category; return this; }
	public EventHitBuilder SetEventAction(string action) { Action = action; return this; }
	public EventHitBuilder SetEventLabel(string label) { Label = label; return this; }
	public EventHitBuilder SetEventValue(long value) { Value = value; return this; }
}

public class TransactionHitBuilder
{
	internal string Id, Affiliation, Currency;
	internal double Revenue, Tax, Shipping;

	public TransactionHitBuilder SetTransactionID(string id) { Id = id; return this; }
	public TransactionHitBuilder SetAffiliation(string affiliation) { Affiliation = affiliation; return this; }
	public TransactionHitBuilder SetRevenue(double revenue) { Revenue = revenue; return this; }
	public TransactionHitBuilder SetTax(double tax) { Tax = tax; return this; }
	public TransactionHitBuilder SetShipping(double shipping) { Shipping = shipping; return this; }
	public TransactionHitBuilder SetCurrencyCode(string currency) { Currency = currency; return this; }
}
