/*
 * Passes each analytics event, by string name, to a Flurry method and an AppsFlyer method, each
 * gated by a static flag that only that backend's init method sets. InitStatistic must run before
 * logging; until then each event only produces debug messages. InitStatistic starts the Flurry
 * session, then logs a one-time first-launch event through StatisticEvents, which calls back into
 * LogEvent here. A PlayerPrefs flag stops that event from repeating on later runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Analytics;

namespace Assets.Scripts.Com.Services.Statistic
{
    public class StatisticBinding
    {
        private const string IsFirstStartPrefsName = "IS_FIRST_START";

        /// <summary>
        /// Set only by FlurryInit, after the Flurry session has started, and read by both
        /// FlurryLogEvent overloads.
        /// </summary>
        private static bool _isFlurryActive = false;
        private static bool _isAppsFlyerActive = false;

        public static void InitStatistic()
        {
            FlurryInit();
            AppsFlyerInit();

            // On a fresh install the key is absent, so the default 0 marks the first run. The
            // event is sent before the flag is written, so an exception while logging leaves the
            // flag at 0 and the event is tried again on the next launch.
            if (PlayerPrefs.GetInt(IsFirstStartPrefsName, 0) == 0)
            {
                StatisticEvents.LogEvent(StatisticEvents.StatisticEvent.FirstLaunch);
				PlayerPrefs.SetInt(IsFirstStartPrefsName, 1);
            }
        }

        public static void LogEvent(string eventString)
        {
            DebugEditor.Log("Statistic event: " + eventString);

            FlurryLogEvent(eventString);
            AppsFlyerLogEvent(eventString);
        }

        public static void LogEventWithParam(string eventString, Dictionary<string, string> eventParams)
        {
            // Only the number of parameters reaches the debug log. A null eventParams throws here,
            // before either backend sees the event.
            DebugEditor.Log("Statistic event: " + eventString + ", with params: " + eventParams.Count);

            FlurryLogEvent(eventString, eventParams);
            AppsFlyerLogEvent(eventString, eventParams);
        }

        private static void FlurryInit()
        {
            if (!string.IsNullOrEmpty("YOUR_FLURRY_APP_ID"))
            {
                FlurryAndroid.Init("YOUR_FLURRY_APP_ID");
                FlurryAndroid.OnStartSession();

                _isFlurryActive = true;
            }
        }

        private static void FlurryLogEvent(string eventString)
        {
            if (_isFlurryActive)
            {
                FlurryAndroid.LogEvent(eventString);
            }
            else
            {
                Debug.Log("Flurry is not active. Missing flurry app id");
            }
        }

        private static void FlurryLogEvent(string eventString, Dictionary<string, string> eventParams)
        {
            if (_isFlurryActive)
            {
                FlurryAndroid.LogEvent(eventString, eventParams);
            }
            else
            {
                Debug.Log("Flurry is not active. Missing flurry app id");
            }
        }

        private static void AppsFlyerInit()
        {
            if (!string.IsNullOrEmpty("YOUR_APPSFLYER_DEV_KEY") &&
                !string.IsNullOrEmpty("YOUR_APPSFLYER_MARKET_ID"))
            {
                _isAppsFlyerActive = true;
            }
        }

        private static void AppsFlyerLogEvent(string eventString)
        {
            if (_isAppsFlyerActive)
            {
            }
            else
            {
                Debug.Log("AppsFlyer is not active. Missing AppsFlyer app key or id");
            }
        }

        private static void AppsFlyerLogEvent(string eventString, Dictionary<string, string> eventParams)
        {
            if (_isAppsFlyerActive)
            {
            }
            else
            {
                Debug.Log("AppsFlyer is not active. Missing AppsFlyer app key or id");
            }
        }
    }
}
