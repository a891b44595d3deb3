/*
 * Button that sells ad removal. At start it sets its label from the stored ad state and shows the
 * remove-ad price. Once the connection check succeeds, it starts the purchase and logs the tap.
 * When ads are already removed, RefreshStatus shows the bought label and turns off the collider.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
	public class InAppRemoveAdButton : InAppAbstractButton
    {
		[SerializeField] private tk2dTextMesh _buttonLabel;
		[SerializeField] private tk2dTextMesh _priceLabel;

		private void Start ()
        {
			RefreshStatus();
			ProductListReceived ();
		}

		override protected void ProductListReceived ()
        {
			InAppData inAppData = InAppDictionary.GetInAppDataByEnum (InAppDictionary.InApp.removeAd);
			_priceLabel.text = inAppData.Price;
		}

		override protected void StatisticEvent ()
        {
			StatisticEvents.LogEventWithParam (
				StatisticEvents.StatisticEvent.InAppPurchases,
				new Dictionary<string, string> () {
					{StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseRemoveAd), "TapBuy"}
				});
		}

		override protected void RefreshStatus()
        {
			LocalizationObject localizationObject;

			if (!InAppDictionary.IsAdActive())
            {
				localizationObject = LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.MarketButtonBougth);
				// Disabling the collider stops further taps once ads are removed.
				base.collider.enabled = false;
			} 
            else 
            {
				// Купить
				localizationObject = LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.MarketButtonBuy);
			}

			_buttonLabel.transform.localPosition = new Vector3 (localizationObject.Position.x, localizationObject.Position.y, _buttonLabel.transform.localPosition.z);
			// The scale is the label's FontScale times the language's FontScaleKoef, for example
			// 0.8 × 1.25 = 1.0. Its z is 1, and the position keeps the label's current z.
			_buttonLabel.scale = new Vector3 (localizationObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef,
																localizationObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef,
								1.0f);
			_buttonLabel.text = localizationObject.Text;
		}

		override protected void CheckInternet ()
        {
			InternetConnection.CheckConnection (InternetSucces, InternetFailed, InternetConnection.ConnectionLostMessage.buy);
		}

		override protected void InternetSucces ()
        {
			InAppEventListiner.StartPurchase (InAppDictionary.InApp.removeAd);
			// The tap is logged only after the connection check succeeds.
			StatisticEvent ();
		}
	}
}
