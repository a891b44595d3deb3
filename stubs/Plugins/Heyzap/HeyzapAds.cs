// Stand-in for the Heyzap ads SDK: blank video, incentivized and banner ads reported through the code's own
// listeners; nothing is drawn. The banner reports "loaded" once, when the SDK starts.
using System;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags)
		{
			HZBannerAd.Send("loaded");
		}

		public static void ShowMediationTestSuite()
		{
			EngineHost.Report("[ad] mediation test suite");
		}
	}

	public class HZIncentivizedShowOptions
	{
		public string Tag = "default";
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top", POSITION_BOTTOM = "bottom";

		public string Position = POSITION_BOTTOM;
	}

	// A full-screen ad: available after a fetch; a show sends "show", then "hide" a few frames later.
	internal class BlankAd
	{
		readonly string _kind;
		public Action<string, string> Listener;
		public bool Available;

		public BlankAd(string kind)
		{
			_kind = kind;
		}

		void Send(string state, string tag)
		{
			if (Listener != null)
			{
				Listener(state, tag);
			}
		}

		public void Fetch()
		{
			// Available at once, where the SDK fetches over the network and can answer
			// fetch_failed instead.
			Available = true;
			Send("available", "default");
		}

		public void Show(string tag)
		{
			Available = false;
			EngineHost.Report("[ad] show " + _kind);
			Send("show", tag);
			SdkFrames.Later(3, () =>
			{
				// Always completes here, where the SDK sends incentivized_result_incomplete when
				// the viewer skips the ad.
				if (_kind == "incentivized")
				{
					Send("incentivized_result_complete", tag);
				}
				Send("hide", tag);
			});
		}
	}

	public static class HZVideoAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static readonly BlankAd _ad = new BlankAd("video");

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			_ad.Listener = listener.Invoke;
		}

		public static void Fetch()
		{
			_ad.Fetch();
		}

		public static bool IsAvailable()
		{
			return _ad.Available;
		}

		public static void Show()
		{
			_ad.Show("default");
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static readonly BlankAd _ad = new BlankAd("incentivized");

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			_ad.Listener = listener.Invoke;
		}

		public static void Fetch()
		{
			_ad.Fetch();
		}

		public static bool IsAvailable()
		{
			return _ad.Available;
		}

		public static void ShowWithOptions(HZIncentivizedShowOptions options)
		{
			_ad.Show(options.Tag);
		}
	}

	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static AdDisplayListener _listener;

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			_listener = listener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			EngineHost.Report("[ad] banner " + options.Position);
		}

		internal static void Send(string state)
		{
			if (_listener != null)
			{
				_listener(state, "default");
			}
		}
	}
}
