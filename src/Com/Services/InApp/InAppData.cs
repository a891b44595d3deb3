/*
 * Describes one in-app purchase product: its identifiers, the stored preference it affects, its
 * purchase callback and whether it is consumable. Its store price is cached in PlayerPrefs under
 * keys built from InAppCachedPricePrefs, so the last known price survives restarts. Price,
 * PriceInt and CurrencyCode each read and write their own key under that name.
 */
using Assets.Scripts.Com.Services.Localization;
using System;
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
    public class InAppData
    {
        public InAppDictionary.InApp InApp;
        public string InAppId;
        public string PrefsName;
        public int PrefsDefaultValue;
        public Action OnPurchaseAction;
        public string InAppCachedPricePrefs;

        public int CountAddOnPurcase;
        public bool Consumable;

        /// <summary>
        /// Fallback returned by Price until a price string has been stored under
        /// InAppCachedPricePrefs.
        /// </summary>
        private string DefaultPrice;

        public InAppData(InAppDictionary.InApp inApp, string inAppId, string prefsName, int prefsDefaultValue, Action onPurchaseAction, string inAppCachedPricePrefs, string defaultPrice, bool consumable)
        {
            InApp = inApp;
            InAppId = inAppId;
            PrefsName = prefsName;
            PrefsDefaultValue = prefsDefaultValue;
            InAppCachedPricePrefs = inAppCachedPricePrefs;
            DefaultPrice = defaultPrice;
            OnPurchaseAction = onPurchaseAction;
            // This constructor fixes CountAddOnPurcase at 0; the second constructor takes it as an
            // argument and is otherwise identical.
            CountAddOnPurcase = 0;
            Consumable = consumable;
        }
        public InAppData(InAppDictionary.InApp inApp, string inAppId, string prefsName, int prefsDefaultValue, Action onPurchaseAction, int countAddOnPurcase, string inAppCachedPricePrefs, string defaultPrice, bool consumable)
        {
            InApp = inApp;
            InAppId = inAppId;
            PrefsName = prefsName;
            PrefsDefaultValue = prefsDefaultValue;
            InAppCachedPricePrefs = inAppCachedPricePrefs;
            DefaultPrice = defaultPrice;
            OnPurchaseAction = onPurchaseAction;
            CountAddOnPurcase = countAddOnPurcase;
            Consumable = consumable;
        }

        public string Price
        {
            get
            {
                // Returns DefaultPrice while the key has never been set.
                return PlayerPrefs.GetString(InAppCachedPricePrefs, DefaultPrice);
            }
            set
            {
                PlayerPrefs.SetString(InAppCachedPricePrefs, value);
            }
        }

        public int PriceInt
        {
            get
            {
                // With InAppCachedPricePrefs "p" the key is "p_Int_Value"; the result is 0 until a
                // value is stored.
                return PlayerPrefs.GetInt(string.Format("{0}_{1}", InAppCachedPricePrefs, "Int_Value"), 0);
            }
            set
            {
                PlayerPrefs.SetInt(string.Format("{0}_{1}", InAppCachedPricePrefs, "Int_Value"), value);
            }
        }

        public string CurrencyCode
        {
            get
            {
                // With InAppCachedPricePrefs "p" the key is "p_Currency"; the result is empty
                // until a code is stored.
                return PlayerPrefs.GetString(string.Format("{0}_{1}", InAppCachedPricePrefs, "Currency"), string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(string.Format("{0}_{1}", InAppCachedPricePrefs, "Currency"), value);
            }
        }

    }
}
