/*
 * Wraps Google Play billing: Init hooks the billing events, registers six product IDs and connects
 * to the store. The chain then runs through callbacks. OnBillingConnected requests product
 * details, and OnRetrieveProductsFinised copies prices into InAppDictionary, marks the wrapper
 * initialized and replays purchases the store still reports. New purchases arrive through
 * OnProductPurchased, which logs statistics, applies the purchase, shows a success message and
 * consumes consumable items. Each setup handler unsubscribes itself when it fires, so it runs once
 * per Init call.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
    public class InAppAndroid
    {
        /// <summary>
        /// Becomes true only after product details were retrieved successfully, so a failed
        /// connection or lookup leaves it false.
        /// </summary>
        private static bool _isInited = false;

        static public void Init()
        {
            AndroidInAppPurchaseManager.ActionProductConsumed += ConsumeSuccessful;
            AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
            AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;


            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.removeAd));
            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.tips));
            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.bateriesPack1));
            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.bateriesPack1Sale));


            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.bateriesPack2));
            AndroidInAppPurchaseManager.Instance.AddProduct(InAppDictionary.GetInAppIdByEnum(InAppDictionary.InApp.bateriesPack2Sale));
            AndroidInAppPurchaseManager.Instance.LoadStore("YOUR_GOOGLE_PLAY_LICENSE_KEY");
        }

        public static bool isInited
        {
            get { return _isInited; }
        }

        static private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
        {
            // Set up consumable product 
            // The same we need do when we call consume product from the script


            var inAppData = InAppDictionary.GetInAppDataByInAppId(purchase.SKU);

            // Для статистики, отправляем коды 
            StatisticController.LogEvent("PROFIT", "in_app", inAppData.InAppId, 0);
            StatisticController.LogTransaction(inAppData.InAppId, inAppData.PriceInt, inAppData.CurrencyCode);

            inAppData.OnPurchaseAction();
           
            

            // Показываем месагу, что покупка прошла успешно

            AndroidMessage.Create(InAppEventListiner._succesBuy.Title, InAppEventListiner._succesBuy.ContentText, InAppEventListiner._succesBuy.Buttons[0]);


            // A consumable item is consumed after its reward is applied, which lets Google Play
            // sell the same SKU again.
            if (inAppData.Consumable)
            {
                AndroidInAppPurchaseManager.Instance.Consume(inAppData.InAppId);
            }
            

        }

        static private void OnProductPurchased(BillingResult result)
        {
            // The store-connection overlay is hidden before the result is checked, so it also
            // closes on failure or cancel.
            InAppEventListiner.HideConnectionToAppStore();

            if (result.isSuccess)
            {
                OnProcessingPurchasedProduct(result.purchase);
            }
            else
            {
                Debug.Log("OnProductPurchased error with message: " + result.message);
            }

        }

        static private void OnBillingConnected(BillingResult result)
        {
            AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
            if (result.isSuccess)
            {


                Debug.Log("OnBillingConnected successes");
                AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
                AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();


            }
            else
            {
                Debug.Log("OnBillingConnected failed");
            }


        }

        static private void OnRetrieveProductsFinised(BillingResult result)
        {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

            if (result.isSuccess)
            {

                Debug.Log("OnRetrieveProductsFinised successes");

                _isInited = true;

                // Entries whose SKU is not in InAppDictionary are skipped, so only the known
                // products get store prices.
                foreach (GoogleProductTemplate product in AndroidInAppPurchaseManager.Instance.inventory.products)
                {
                    var inAppData = InAppDictionary.GetInAppDataByInAppId(product.SKU);
                    if (inAppData != null)
                    {
                        Debug.Log(product.SKU + "||" + product.price);
                        inAppData.Price = product.price;
                        int price = 0;
                        if (int.TryParse(product.priceAmountMicros, out price))
                        {
                            // priceAmountMicros is a string in millionths of the currency unit,
                            // and integer division truncates. For example, "1990000" gives 1, not
                            // 2, and this value is what LogTransaction reports.
                            inAppData.PriceInt = price / 1000000;
                        }
                        inAppData.CurrencyCode = product.priceCurrencyCode;
                    }
                }


                foreach (GooglePurchaseTemplate purchase in AndroidInAppPurchaseManager.Instance.inventory.purchases)
                {

                    // Reapplies non-consumables still owned, which restores them after a
                    // reinstall. Consumables the store still lists as owned are consumed here
                    // without their reward being applied again.
                    if (purchase.state == GooglePurchaseTemplate.GoogleUnityPurchaseState.Purchased)
                    {
                        var inAppData = InAppDictionary.GetInAppDataByInAppId(purchase.SKU);
                        if (!inAppData.Consumable)
                        {
                            inAppData.OnPurchaseAction();
                        }
                        else
                        {
                            AndroidInAppPurchaseManager.Instance.Consume(inAppData.InAppId);
                        }
                    }
                }
            }
            else
            {
                Debug.Log("OnRetrieveProductsFinised failed");
            }
        }

        static private void ConsumeSuccessful(BillingResult result)
        {
        }
    }
}
