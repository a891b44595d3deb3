/*
 * Concrete request that picks the service id by the current language and runs the real connection
 * check before the base download.
 */
using UnityEngine;
using LitJson;
using Assets.Scripts.Com.Services.Localization;
using Assets.Scripts.Com.Services.AnotherApps;

namespace Assets.Scripts.Com.Services.AnotherApps
{
    public class AnotherAppsRequest : AbstractAnotherAppsRequest
    {
        protected override string GetServiceId()
        {
            // Russian gets one id, and every other language gets the other.
            return LocalizationLanguage.Russian == LocalizationManager.CurrentLocalization.Language ? "218" : "219";
        }

        protected override void CheckInternet()
        {
            // Uses ConnectionLostMessage.none, unlike the button's transition, so a failed
            // background request ends without a message.
            InternetConnection.CheckConnection(InternetSuccessful, InternetFaild, InternetConnection.ConnectionLostMessage.none);
        }
    }
}
