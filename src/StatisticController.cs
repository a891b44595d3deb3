/*
 * Static wrapper that sends events and transactions to Google Analytics v4, writing each one to
 * the Unity log first. CheckFirstStart wires rich media and push callbacks to handlers that turn
 * them into events. Those events are labelled with the loaded scene name or with the system
 * language.
 */
using UnityEngine;

public static class StatisticController
{
    private static string FirstStartPrefs = "STATISTIC_FIRST_START";

    private static GoogleAnalyticsV4 _googleAnalytics
    {
        // The instance is fetched on each access rather than cached, so each call uses whatever
        // getInstance returns at that moment.
        get { return GoogleAnalyticsV4.getInstance(); }
    }

    public static void LogEvent(string eventCatagory, string eventAction, string eventLabel = "", long eventValue = 0)
    {
        Debug.Log(string.Format(
            "Log statistic event\neventCatagory = {0}\neventAction = {1}\neventLabel = {2}\neventValue = {3}",
            eventCatagory, eventAction, eventLabel, eventValue));

        _googleAnalytics.LogEvent(
            new EventHitBuilder()
            .SetEventCategory(eventCatagory)
            .SetEventAction(eventAction)
            .SetEventLabel(eventLabel)
            .SetEventValue(eventValue));
    }

    public static void LogTransaction(string transactionId, int price, string currencyCode)
    {
        Debug.Log("Log transaction " + transactionId + "\nprice = " + price + "\ncurrencyCode = " + currencyCode);

        // Revenue is the whole-number price as given. Tax and shipping are fixed at zero, and the
        // affiliation is fixed to the in-game store.
        _googleAnalytics.LogTransaction(
            new TransactionHitBuilder()
            .SetTransactionID(transactionId)
            .SetAffiliation("InGameStore")
            .SetRevenue(price)
            .SetTax(0)
            .SetShipping(0)
            .SetCurrencyCode(currencyCode));
    }

    public static void CheckFirstStart()
    {
        // C# events keep duplicate handlers, so calling this more than once makes every rich media
        // and push event be logged once per call.
        RichMediaService.willShowEvent += ShowRichMedia;
        RichMediaService.didCloseEvent += CloseRichMedia;

        PushService.didReceiveRemoteNotificationStatisticEvent += ReceiveRemoteNotification;

        if (PlayerPrefs.GetInt(FirstStartPrefs, 0) == 0)
        {
            PlayerPrefs.SetInt(FirstStartPrefs, 1);
        }
    }

    private static void ShowRichMedia(string result)
    {
        Debug.Log("RM will show with result = " + result);

        // Only a null or empty result counts as a show. Any other value is written to the Unity
        // log and not sent.
        if (string.IsNullOrEmpty(result))
        {
            LogEvent("RICHMEDIA", "show_rm_banner", Application.loadedLevelName);
        }
    }

    private static void CloseRichMedia(string result)
    {
        Debug.Log("RM did close with result = " + result);

        if (result == "clicked")
        {
            LogEvent("RICHMEDIA", "tap_rm_banner", Application.loadedLevelName);
        }
        else
        {
            LogEvent("RICHMEDIA", "close_rm_banner", Application.loadedLevelName);
        }
    }

    private static void ReceiveRemoteNotification(string result)
    {
        // The label joins the language and the push result with an underscore; for example,
        // language en and result abc give en_abc.
        LogEvent(
            "PUSH",
            "server",
            string.Format(
                "{0}_{1}",
                CytaVanSdkBinding.Instance.CytaVanSDKCurrentSystemLanguage(),
                result));
    }
}
