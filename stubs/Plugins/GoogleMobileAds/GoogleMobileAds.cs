// Stand-in for the Google Mobile Ads (AdMob) plug-in: blank banners and interstitials that load at once and
// report through their own events; nothing is drawn.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddKeyword(string keyword)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool childDirected)
			{
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
	}

	public enum AdPosition { Top, Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		readonly AdPosition _position;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			_position = position;
		}

		/// <summary>
		/// AdLoaded fires inside this call and AdFailedToLoad never does, where the plug-in loads
		/// over the network and reports later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			if (AdLoaded != null)
			{
				AdLoaded(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			EngineHost.Report("[ad] banner " + _position.ToString().ToLowerInvariant());
		}

		public void Hide()
		{
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded, AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			if (AdLoaded != null)
			{
				AdLoaded(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			EngineHost.Report("[ad] show interstitial");
			// Closes itself three frames on, where the plug-in waits until the user closes the ad.
			SdkFrames.Later(3, () =>
			{
				if (AdClosed != null)
				{
					AdClosed(this, EventArgs.Empty);
				}
			});
		}

		public void Destroy()
		{
		}
	}
}
