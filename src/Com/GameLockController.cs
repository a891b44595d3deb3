/*
 * Keeps a persistent singleton that polls connectivity while ads are active and publishes the
 * result in the static IsGameUnlocked flag. It also offers a dialog to buy ad removal. Start
 * builds the dialog labels and schedules the polling. The static ShowBuyOrWatchAdMessage relies on
 * those labels and on _instance, so it only works after Start has run. A Yes answer re-checks the
 * connection and then starts the removeAd purchase.
 */
using UnityEngine;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.InApp;
using Assets.Scripts.Com.Services.Localization;


namespace Assets.Scripts.Com
{
    public class GameLockController : MonoBehaviour {

		[SerializeField] float _checkRepeatRate = 5f;

		private static GameLockController _instance;

		public static bool IsGameUnlocked = true;
		private void Awake(){
			// A second copy, for example one created when a scene loads again, destroys itself so
			// that _instance stays the first one.
			if (_instance != null && _instance != this) {
				Destroy(gameObject);
				return;
			}

			_instance = this;
			DontDestroyOnLoad(gameObject);
		}

		private void OnEnable(){
			
		}

		private void OnDisable(){
			
		}

		private static Assets.Scripts.Com.Services.NativeWindowLabels _buyOrWatchAd;
		private static AndroidDialog _dialog;

		void Start () {
			// The content text ends with the removeAd price, so the price shown is whatever
			// InAppDictionary holds at the moment Start runs.
			_buyOrWatchAd = new Assets.Scripts.Com.Services.NativeWindowLabels(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageGameLockTitle).Text,
				LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageGameLockContent1).Text + Assets.Scripts.Com.Services.InApp.InAppDictionary.GetInAppDataByEnum(Assets.Scripts.Com.Services.InApp.InAppDictionary.InApp.removeAd).Price,
				new string[] {LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageButtonYes).Text, LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageButtonNo).Text});
			
			// The first check runs after 1 second and then every _checkRepeatRate seconds (5 by
			// default).
			InvokeRepeating("StartCheckInternet", 1f, _checkRepeatRate);
		}
		
		private void StartCheckInternet(){
			// Once ads are inactive the game is unlocked for good and polling stops. Until then,
			// the connection callbacks flip IsGameUnlocked on each check.
			if (InAppDictionary.IsAdActive()) {
				InternetConnection.CheckConnection (InternetSuccesses, InternetFailed, InternetConnection.ConnectionLostMessage.none);
			} else {
				IsGameUnlocked = true;
				CancelInvoke ("StartCheckInternet");
			}
		}

		private void InternetSuccesses(){
			IsGameUnlocked = true;
		}
		
		private void InternetFailed(){
			IsGameUnlocked = false;
		}
		
		public static void ShowBuyOrWatchAdMessage(){
			_dialog = AndroidDialog.Create (_buyOrWatchAd.Title, _buyOrWatchAd.ContentText, _buyOrWatchAd.Buttons[0], _buyOrWatchAd.Buttons[1]);
			_dialog.ActionComplete += OnDialogClose;
		}
		
		
		/// <summary>
		/// The handler detaches itself first, so later dialogs do not stack extra subscriptions. NO
		/// does nothing.
		/// </summary>
		private static void OnDialogClose(AndroidDialogResult result) {
			_dialog.ActionComplete -= OnDialogClose;

			switch(result) {
			case AndroidDialogResult.YES:
				_instance.StartCheckInternetBuy();
				break;
			case AndroidDialogResult.NO:
				break;
			}
		}
		
		private void alertButtonClicked(string text) {
			// Matches on the label text of the first button, which is the Yes label.
			if (text == _buyOrWatchAd.Buttons[0]) {
				AbstractParentControl.StartControl(StartCheckInternetBuy);
			}
		}
		
		private void StartCheckInternetBuy(){
			// No failure callback is passed, so a failed check only shows the buy-related
			// connection-lost message.
			InternetConnection.CheckConnection (InternetSuccessesBuy, null, InternetConnection.ConnectionLostMessage.buy);
		}
		
		private void InternetSuccessesBuy(){
			InAppEventListiner.ShowConnectionToAppStore();
			InAppEventListiner.StartPurchase (InAppDictionary.InApp.removeAd);
		}
	}
}
