/*
 * Opens a prefilled feedback email when the button is pressed, but only through the callback of
 * AbstractParentControl.StartControl. The subject combines the localized header, the app name, the
 * bundle version and the language code. The body adds the device model, OS, system language and a
 * local timestamp below a localized do-not-delete line.
 */
using System;
using UnityEngine;
using Assets.Scripts.Com.Services.Localization;


namespace Assets.Scripts.Com.Services.Feedback
{
    public class FeedbackButton : Button
    {
        private const string CytaVanFeedbackEmailAdress = "support@feedback.example";
        private const string SubjectFormat = "[{0}] \"{1}\", version {2} ({3}) [{4}]";
        private const string BodyFormat = "{0} \n\n\n ________________________________ \n {1} \n\n {2} {3} {4} \n\n Time: {5}";
        
        protected override void ButtonAction() 
        {
            AbstractParentControl.StartControl(SuccessesParentControl);
        }

        void SuccessesParentControl () 
        {
            // Newlines are turned into spaces so the header fits on the one-line subject.
            string headerText = LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.FeedbackButton).Text.Replace("\n", " ");
            string appName = LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AppName).Text;

            // Example: header "Send feedback", name "Fixics", version 1.2, language "en" gives:
            // [Send feedback] "Fixics", version 1.2 (EN) [0].
            string subject = string.Format(SubjectFormat, headerText, appName, GetBundleVersion.BundleVersion,
                LocalizationManager.CurrentLocalization.Lang.ToUpper (), 0.ToString ());
    
            string problemText = LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.FeedbackProblem).Text;

            string doNotDeleteText = LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.FeedbackDoNotDelete).Text;
            string body = string.Format(BodyFormat, problemText, doNotDeleteText, SystemInfo.deviceModel, GetOsVersion(), Application.systemLanguage, 
                DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss UTCz"));

            Debug.Log ("start email");
            AndroidSocialGate.SendMail(string.Empty, body, subject, CytaVanFeedbackEmailAdress);
            Debug.Log ("end email");
        }

        private string GetOsVersion()
        {
            return SystemInfo.operatingSystem;
        }

    }
}
