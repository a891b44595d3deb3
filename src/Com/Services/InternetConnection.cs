/*
 * Gates network-dependent actions: CheckConnection runs a success or failure callback depending on
 * reachability. On failure it also shows a localized native alert chosen by the message type.
 * Reachability is only tested on Android, and the alert is only shown there, so on other platforms
 * the success callback always runs.
 */
using Assets.Scripts.Com.Services.Localization;
using System;
using UnityEngine;

namespace Assets.Scripts.Com.Services
{
    public class InternetConnection : MonoBehaviour
    {

        public enum ConnectionLostMessage
        {
            buy,
            restore,
            transition,
            none
        }

        /// <summary>
        /// Only Android is checked; every other platform reports a connection, so CheckConnection
        /// never takes the failure path there.
        /// </summary>
        private static bool _isInternetExists
        {
            get
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Null callbacks are skipped rather than invoked.
        /// </summary>
        public static void CheckConnection(Action onSuccess, Action onFail, ConnectionLostMessage messageType)
        {
            if (_isInternetExists)
            {
                if (onSuccess != null)
                    onSuccess();
            }
            else {
                if (onFail != null)
                    onFail();
                // The alert comes after onFail has already run, and is skipped entirely for
                // ConnectionLostMessage.none.
                ShowLostInternetMessage(messageType);
            }
        }

        private static void ShowLostInternetMessage(ConnectionLostMessage messageType)
        {
            // Stays null for none, since the switch assigns it only for buy, restore and
            // transition.
            NativeWindowLabels nativeWindow = null;

            switch (messageType)
            {
                case ConnectionLostMessage.buy:
                    // Every case shares the same attention title and a single "OK" button; only
                    // the body text differs by message type.
                    nativeWindow = new NativeWindowLabels(    LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageTitleAttention).Text,
                                                            LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageInternetLostBuy).Text,
                                                            new string[] { "OK" });
                    break;
                case ConnectionLostMessage.restore:
                    nativeWindow = new NativeWindowLabels(    LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageTitleAttention).Text,
                                                            LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageInternetLostRestore).Text,
                                                            new string[] { "OK" });
                    break;
                case ConnectionLostMessage.transition:
                    nativeWindow = new NativeWindowLabels(    LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageTitleAttention).Text,
                                                            LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AllertMessageInternetLostTransition).Text,
                                                            new string[] { "OK" });
                    break;
                default:
                    break;

            }
            
            // This guard keeps the null nativeWindow of the none case from being dereferenced
            // below.
            if (messageType != ConnectionLostMessage.none)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    // Only the first button label is passed, and no handler is attached to it.
                    AndroidMessage.Create(nativeWindow.Title, nativeWindow.ContentText, nativeWindow.Buttons[0]);
                }
            }
        }
    }
}
