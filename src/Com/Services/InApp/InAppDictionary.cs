/*
 * Holds the static catalogue of store products and the effect each purchase has. Each entry pairs
 * an InApp enum value with a store product id, a PlayerPrefs key and a purchase callback, and
 * lookups search the list by enum or by id. When InAppEventListiner reports a completed purchase,
 * the entry's callback runs. Ad removal writes 1 to the remove-ad prefs key and refreshes the
 * buttons, tips add to a stored counter, and battery packs remove ads and add energy. Ad state and
 * tip count both live in PlayerPrefs and are reached through SetPrefs and GetPrefs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Com.Services.Localization;
using Battery.Controllers;

namespace Assets.Scripts.Com.Services.InApp
{
    public class InAppDictionary
    {
		public const string InAppRemoveAdsId = "com.cytavan.fixikirepair.fullversion";
		public const string InAppTipsId = "com.cytavan.fixikirepair.15tips";

		public static event Action OnAdRemoved;

		private const string UpdatedPrefsName = "_UPDATED";


		public enum InApp
		{
			removeAd,
			tips,
            bateriesPack1,
            bateriesPack2,
            bateriesPack1Sale,
            bateriesPack2Sale
		}
		/// <summary>
		/// The cached price texts are read from LocalizationManager when this static list is first
		/// initialized, so localization must be usable by then; they are plain strings and do not
		/// change with the language afterwards. The removeAd entry uses the shorter constructor,
		/// without the extra count argument the others take.
		/// </summary>
		private static List <InAppData> _inApps = new List <InAppData> () 
        {
				new InAppData(InApp.removeAd,
						InAppRemoveAdsId,
						"Fjk34lfd",
						0,
						OnPurchaseRemoveAd,
						"InApp01Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceRemoveAdAndroid).Text,
						false),

				new InAppData (InApp.tips, 
						InAppTipsId, 
						"KDK3df4d",
						10, 
						OnPurchaseTips, 
						15,
						"InApp02Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceTipsAndroid).Text,
						true),

                new InAppData(InApp.bateriesPack1, 
						"com.cytavan.fixikirepair.batteriespack1", 
						"JKFJDklfs",
						0, 
						OnPurchaseBatteryPack1, 
						1000,
						"InApp03Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceBatteryPack1IAndroid).Text,
						true),
                
                new InAppData(InApp.bateriesPack2, 
						"com.cytavan.fixikirepair.batteriespack2", 
						"JKFJDklfs",
						0, 
						OnPurchaseBatteryPack2, 
						3000,
						"InApp04Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceBatteryPack2IAndroid).Text,
						true),

                new InAppData(InApp.bateriesPack1Sale, 
						"com.cytavan.fixikirepair.batteriespack1sale", 
						"JKFJDklfs",
						0, 
						OnPurchaseBatteryPack1Sale, 
						1000,
						"InApp05Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceBatteryPack1SaleIAndroid).Text,
						true),

                new InAppData(InApp.bateriesPack2Sale, 
						"com.cytavan.fixikirepair.batteriespack2sale", 
						"JKFJDklfs",
						0, 
						OnPurchaseBatteryPack2Sale, 
						3000,
						"InApp06Cached",
						LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.CachedPriceBatteryPack2SaleIAndroid).Text,
						true)
        };

		public static string GetInAppIdByEnum (InApp inApp)
        {
			// Takes the first entry whose enum matches; each of the six enum values has exactly
			// one entry in the list.
			return _inApps.FirstOrDefault (a => a.InApp == inApp).InAppId;
		}

		public static InAppData GetInAppDataByEnum (InApp inApp)
        {
			return _inApps.FirstOrDefault (a => a.InApp == inApp);
		}

		public static InAppData GetInAppDataByInAppId (string inAppId)
        {
			// Matches the exact store id string; an id that is not in the list gives
			// FirstOrDefault's default.
			return _inApps.FirstOrDefault (a => a.InAppId == inAppId);
		}

		/// <summary>
		/// Built through GetInAppIdByEnum, so the ids come out in enum order, one per product.
		/// </summary>
		public static string[] GetProductIdArray ()
        {
			return new string[] {
				GetInAppIdByEnum (InApp.removeAd),
				GetInAppIdByEnum (InApp.tips),
                    GetInAppIdByEnum (InApp.bateriesPack1),
                    GetInAppIdByEnum (InApp.bateriesPack2),
                    GetInAppIdByEnum (InApp.bateriesPack1Sale),
                    GetInAppIdByEnum (InApp.bateriesPack2Sale)};
		}


		private static void OnPurchaseRemoveAd ()
        {
			StatisticEvents.LogEventWithParam (
				StatisticEvents.StatisticEvent.InAppPurchases,
				new Dictionary<string, string> () {
					{StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseRemoveAd), "BuySuccess"}
				});

			RemoveAd ();
		}

		/// <summary>
		/// The prefs are written before the buttons refresh and before OnAdRemoved fires, so
		/// anything that reads IsAdActive during those calls already gets false. FindObjectsOfType
		/// reaches only active objects loaded at that moment; buttons created later read the prefs
		/// in their own Start.
		/// </summary>
		private static void RemoveAd ()
        {
			SetPrefs (GetInAppDataByEnum (InApp.removeAd), 1);
			// update all RemoveAds buttons
			InAppRemoveAdButton.FindObjectsOfType <InAppRemoveAdButton> ().ToList ().ForEach (a => a.RefreshStatusAfterPurchases ());
			// With no subscribers the event field is null, hence the check.
			if (OnAdRemoved != null)
			    OnAdRemoved ();
		}

		/// <summary>
		/// Each battery pack also removes ads, then adds a fixed amount of energy through the
		/// BatteryController singleton's data. Pack 1 and its sale variant add 1000; pack 2 and its
		/// sale variant add 3000.
		/// </summary>
		private static void OnPurchaseBatteryPack1()
        {
			Debug.Log (1);
            RemoveAd();
			Debug.Log (2);
            BatteryController.Instance.mData.AddEnergy(1000);
			Debug.Log (3);
            StatisticEvents.LogEventWithParam(
                StatisticEvents.StatisticEvent.InAppPurchases,
                new Dictionary<string, string>() {
                    { StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "BuySuccess" }
                });
			Debug.Log (4);
        }
        private static void OnPurchaseBatteryPack2()
        {
            RemoveAd();
            BatteryController.Instance.mData.AddEnergy(3000);
            StatisticEvents.LogEventWithParam(
                StatisticEvents.StatisticEvent.InAppPurchases,
                new Dictionary<string, string>() {
                    { StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "BuySuccess" }
                });
        }

        private static void OnPurchaseBatteryPack1Sale()
        {
            RemoveAd();
            BatteryController.Instance.mData.AddEnergy(1000);
            StatisticEvents.LogEventWithParam(
                StatisticEvents.StatisticEvent.InAppPurchases,
                new Dictionary<string, string>() {
                    { StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "BuySuccess" }
                });
        }

        private static void OnPurchaseBatteryPack2Sale()
        {
            RemoveAd();
            BatteryController.Instance.mData.AddEnergy(3000);
            StatisticEvents.LogEventWithParam(
                StatisticEvents.StatisticEvent.InAppPurchases,
                new Dictionary<string, string>() {
                    { StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "BuySuccess" }
                });

        }

        /// <summary>
        /// Adds the tips entry's CountAddOnPurcase to the stored count, then updates the HelpButton
        /// label if one is in the scene; with no HelpButton the label update is skipped.
        /// </summary>
        private static void OnPurchaseTips ()
        {
			UpdateTipsCount (GetInAppDataByEnum (InApp.tips).CountAddOnPurcase);
			Game.HelpButton helpButton = Game.HelpButton.FindObjectOfType <Game.HelpButton> ();
			if (helpButton != null) 
            {
				helpButton.UpdateLabel (false);
			}
			StatisticEvents.LogEventWithParam (
				StatisticEvents.StatisticEvent.InAppPurchases,
				new Dictionary<string, string> () {
					{ StatisticEvents.GetStatisticParamKey (StatisticEvents.StatisticEventParams.InAppPurchaseTips), "BuySuccess" }
				});
		}

		/// <summary> ///
		/// Called when [watch ad tips].
		/// </summary> /// <param name="addCount">Add count.</param>
		public static void OnWatchAdTips (int addCount)
        {
			// Has the same effect as a tips purchase, but with a count chosen by the caller and no
			// purchase statistic logged.
			UpdateTipsCount (addCount);
			Game.HelpButton helpButton = Game.HelpButton.FindObjectOfType <Game.HelpButton> ();
			if (helpButton != null) 
            {
				helpButton.UpdateLabel (false);
			}
		}

		/// <summary>
		/// Read-modify-write on the prefs value: with 3 stored and deltaCount 15, 18 is saved. A
		/// negative delta subtracts, and nothing clamps the result at zero.
		/// </summary>
		public static void UpdateTipsCount (int deltaCount)
        {
			InAppData tipsData = GetInAppDataByEnum (InApp.tips);
			int tipsCount = GetTipsCount ();
			tipsCount += deltaCount;
			SetPrefs (tipsData, tipsCount);
		}

		/// <summary>
		/// Ads count as active only while the remove-ad prefs value is exactly 0; RemoveAd stores
		/// 1, and any nonzero value turns them off.
		/// </summary>
		public static bool IsAdActive ()
        {
			InAppData removeAdData = GetInAppDataByEnum (InApp.removeAd);
			return GetPrefs (removeAdData) == 0 ? true : false;
		}

		public static int GetTipsCount ()
        {
			return GetPrefs (GetInAppDataByEnum (InApp.tips));
		}

		public static void ResetTipsCount ()
        {
			SetPrefs (GetInAppDataByEnum (InApp.tips), 0);
		}

		public static void SetPrefs (InAppData inAppData, int value)
        {
			PlayerPrefs.SetInt (inAppData.PrefsName, value);
		}

		/// <summary>
		/// PlayerPrefs.GetInt returns the entry's PrefsDefaultValue when the key has never been
		/// written, so a fresh install starts from that default.
		/// </summary>
		private static int GetPrefs (InAppData inAppData)
        {
			return PlayerPrefs.GetInt (inAppData.PrefsName, inAppData.PrefsDefaultValue);
		}
	}
}
