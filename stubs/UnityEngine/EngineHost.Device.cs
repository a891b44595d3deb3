// Stand-in for the Unity engine: the host's device settings (data folder, language, network) and the periphery reset.
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static string DataFolder;                                    // PlayerPrefs file and Application.persistentDataPath
		public static SystemLanguage DeviceLanguage = SystemLanguage.English; // Application.systemLanguage
		public static Dictionary<string, string> HostMap = new Dictionary<string, string>(); // WWW: url host -> "127.0.0.1:PORT"
		public static bool InternetReachable = true;                        // Application.internetReachability; WWW fails when false
		public static bool QuitRequested;                                   // set by Application.Quit

		internal static void ResetPeriphery()
		{
			ResetInput();
			PlayerPrefs.ResetCache();
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Application.targetFrameRate = 0;
			QuitRequested = false;
		}
	}
}
