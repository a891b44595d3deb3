// Stand-in for the Flurry analytics plug-in for Android: each event is printed with its parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public static class FlurryAndroid
	{
		public static void Init(string apiKey)
		{
		}

		public static void OnStartSession()
		{
		}

		public static void LogEvent(string eventName)
		{
			EngineHost.Report("[analytics] flurry " + eventName);
		}

		public static void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			EngineHost.Report("[analytics] flurry " + eventName + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
