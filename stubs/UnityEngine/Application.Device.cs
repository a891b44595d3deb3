// Stand-in for the Unity engine: the device side of Application, Handheld, SystemInfo and their enums.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static partial class Application
	{
		/// <summary>
		/// Always Android and never the editor here, whatever machine runs it, whereas Unity
		/// reports the platform it is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability
		{
			// Unlike Unity, a carrier data connection is never reported here; any reachable
			// network comes out as local area.
			get { return EngineHost.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		public static string persistentDataPath { get { return EngineHost.DataFolder; } }
		public static SystemLanguage systemLanguage { get { return EngineHost.DeviceLanguage; } }
		public static int targetFrameRate { get; set; }
		public static void OpenURL(string url) { EngineHost.Report("[url] " + url); }
		public static void Quit() { EngineHost.Report("[quit]"); EngineHost.QuitRequested = true; }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode)
		{
			EngineHost.Report("[movie] " + path);
			return true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Android device"; } }
		public static string operatingSystem { get { return "Android OS (stand-in)"; } }
	}
}
