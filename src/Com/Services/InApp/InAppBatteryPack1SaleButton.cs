/*
 * Buy button for the sale version of the first battery pack. It shows the sale product's price at
 * Start and after each product list update. On tap, after the base flow, it checks the connection
 * for buying, records a TapBuy statistic and purchases the sale product on success.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
    public class InAppBatteryPack1SaleButton : InAppAbstractButton
    {
        [SerializeField]
        private tk2dTextMesh _priceLabel;

        private void Start()
        {
            ProductListReceived();
        }

        protected override void ProductListReceived()
        {
            InAppData data = InAppDictionary.GetInAppDataByEnum(InAppDictionary.InApp.bateriesPack1Sale);

            // With no label assigned, the price is read but not shown.
            if (_priceLabel != null)
            {
                _priceLabel.text = data.Price;
            }
        }

        protected override void StatisticEvent()
        {
            Dictionary<string, string> param = new Dictionary<string, string>() { 
            { StatisticEvents.GetStatisticParamKey(StatisticEvents.StatisticEventParams.InAppPurchaseBatteryPack1Sale), "TapBuy" }   
        };
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.InAppPurchases, param);
        }

        protected override void CheckInternet()
        {
            InternetConnection.CheckConnection(InternetSucces, InternetFailed, InternetConnection.ConnectionLostMessage.buy);

            // Runs whether the connection check succeeded or failed.
            StatisticEvent();
        }

        protected override void InternetSucces()
        {
            InAppEventListiner.StartPurchase(InAppDictionary.InApp.bateriesPack1Sale);
        }
    }
}
