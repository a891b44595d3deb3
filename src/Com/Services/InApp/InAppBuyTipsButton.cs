/*
 * Button that sells the tips product. It shows the price from the tips entry in InAppDictionary.
 * On a tap it checks the connection and logs a tap statistic, and if the check succeeds it asks
 * InAppEventListiner to start the store purchase for tips.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
	//Купить "Определитель неисправностей"
	public class InAppBuyTipsButton : InAppAbstractButton
    {
		[SerializeField] private tk2dTextMesh _priceLabel;

		private void Start ()
        {
			ProductListReceived ();
		}

		override protected void ProductListReceived ()
        {
			InAppData inAppData = InAppDictionary.GetInAppDataByEnum (InAppDictionary.InApp.tips);
			_priceLabel.text = inAppData.Price;
		}

		override protected void StatisticEvent ()
        {
			StatisticEvents.LogEventWithParam (
				StatisticEvents.StatisticEvent.InAppPurchases,
				new Dictionary<string, string> () {
					{StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "TapBuy"}
				});
		}

		override protected void CheckInternet ()
        {
			InternetConnection.CheckConnection (InternetSucces, InternetFailed, InternetConnection.ConnectionLostMessage.buy);
			// The tap is logged right after the check is started, so it is counted whatever the
			// connection result turns out to be.
			StatisticEvent ();
		}

		override protected void InternetSucces ()
        {
			InAppEventListiner.StartPurchase (InAppDictionary.InApp.tips);
		}
	}
}
