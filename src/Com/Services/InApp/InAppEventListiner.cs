/*
 * A persistent singleton that connects store purchases to InAppDictionary. Awake keeps the first
 * instance across scenes and builds the localized success alert texts, and Start initializes
 * InAppAndroid. StartPurchase passes a product's store id to AndroidInAppPurchaseManager once that
 * init is done. ComplitePurchases maps a returned product id back to its dictionary entry and runs
 * that entry's purchase action. A static flag tracks the connection-to-store overlay, so show and
 * hide calls toggle it only when its state changes.
 */
using UnityEngine;
using System;
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Services.InApp
{
	public class InAppEventListiner : MonoBehaviour
    {
		public static event Action productListReceivedSuccesses;

		private static InAppEventListiner _instance;

		private static bool _isRecivedData = false;
		private static string[] _productIdentifiers;
		private static bool _goToPurchaseAfterReceiveProductData = false;

		public static NativeWindowLabels _succesBuy;
		public static NativeWindowLabels _succesRestore;

		private static bool _isShowedConnectionToAppStore = false;
		[SerializeField] private GameObject _connectionToAppStore;

		private static int _countRestoredTransaction;
		private static string _tmpProductIdentifier = string.Empty;

		void Awake ()
        {
			// A second copy, such as one in a reloaded scene, destroys itself, so _instance keeps
			// pointing at the first one.
			if (_instance != null) 
            {
				Destroy (gameObject);
				return;
			}
			
			_instance = this;
			DontDestroyOnLoad (gameObject);

			// The alert texts are fixed here, in whatever language LocalizationManager has at
			// Awake.
			_succesBuy = new NativeWindowLabels(LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.AllertMessageTitleAttention).Text,
			                                    LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.AllertMessagePurchesSuccesses).Text,
			                                    new [] {"OK"});
			_succesRestore = new NativeWindowLabels(LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.AllertMessageTitleAttention).Text,
			                                        LocalizationManager.GetLocalizationObjectByKey (LocalizationKey.AllertMessageRestoreSuccesses).Text,
			                                        new [] {"OK"});
		}

		void Start ()
        {
			InAppAndroid.Init();
		}

		// пока в тестах и при запуске клиентов вообще ни на что не подписываемся - нет причин, вроде как
		void OnEnable ()
        {
		}

		void OnDisable ()
        {
		}

		private void productListReceivedFaild (string error)
        {
			Debug.Log ("Received Product Data Failed with error: " + error);
		}

		public static void StartPurchase (InAppDictionary.InApp inApp)
        {
			string sku = InAppDictionary.GetInAppIdByEnum(inApp);
			// Before init has finished, a purchase request is only logged and dropped; nothing
			// queues it for later.
			if (InAppAndroid.isInited)
            {
				Debug.Log ("StartPurchase with SKU = " + sku);
				AndroidInAppPurchaseManager.instance.purchase (sku);
			} 
            else 
            {
				Debug.Log ("InAppScreen_android is not inited");
			}
		}

		private static void StartPurchaseTwo (string productId)
        {
			Services.RichMedia.AbstractRichMediaRequest.SetIsShowRichMediaOnResume (false);
		}

		private void purchaseCancelled (string error)
        {
			HideConnectionToAppStore ();
		}

		private void purchaseFailed (string error)
        {
			HideConnectionToAppStore ();
		}

		public static void RestorePurchases ()
        {
			Services.RichMedia.AbstractRichMediaRequest.SetIsShowRichMediaOnResume (false);
		}

		private void restoreTransactionsFinished ()
        {
			// The success alert shows only if at least one transaction was counted as restored;
			// the overlay is hidden either way.
			if (_countRestoredTransaction > 0)
				ShowAlertMessage (_succesRestore);
			HideConnectionToAppStore ();
		}

		private void restoreTransactionsFailed (string error)
        {
			Debug.Log ("Restore transactions failed with error: " + error);
			HideConnectionToAppStore();
		}

		public static void ShowConnectionToAppStore ()
        {
			// These static helpers dereference _instance, so an instance must have run Awake
			// before they are called.
			if (!_isShowedConnectionToAppStore) 
            {
				_isShowedConnectionToAppStore = true;
				_instance._connectionToAppStore.SetActive (true);
			}
		}

		public static void HideConnectionToAppStore ()
        {
			if (_isShowedConnectionToAppStore) 
            {
				_instance._connectionToAppStore.SetActive (false);
				_isShowedConnectionToAppStore = false;
			}
		}
        
		public static void ShowAlertMessage (NativeWindowLabels message)
        {
		}

		public static void ComplitePurchases (string productId)
        {
			// productId must match an id in InAppDictionary; the entry's OnPurchaseAction then
			// grants the reward.
			InAppData inAppData = InAppDictionary.GetInAppDataByInAppId (productId);
			inAppData.OnPurchaseAction ();
		}
	}
}
