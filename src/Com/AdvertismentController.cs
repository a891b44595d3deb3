/*
 * Central ad controller that starts the Heyzap SDK once a connection check succeeds after a level
 * load. Its listeners mute and pause audio while an ad shows, restore it on hide or failure, fetch
 * the next ad, and keep static availability flags. The static show methods combine those flags
 * with the SDK's own availability. ShowFullScreenAd prefers a reward ad tagged for level end and
 * falls back to a video ad. Closures and reward completion are reported through the static events.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Achives;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.Advertisment;
using Assets.Scripts.Com.Services.Advertisment.AdMob;
using Assets.Scripts.Com.Services.InApp;
using Assets.Scripts.Com.Services.Statistic;
using static Assets.Scripts.Com.Enums;
using Heyzap;
using UnityEngine;

namespace Assets.Scripts.Com
{
  public class AdvertismentController : SingletonMonoBehaviour<AdvertismentController>
  {
    /// <summary>
    /// Raised when a video ad hides or fails, and when an incentivized ad tagged game_level_end
    /// hides or fails.
    /// </summary>
    public static event Action OnFullScreenAdClosed;

    /// <summary>
    /// Raised with the ad tag when an incentivized ad reports a complete result, so subscribers can
    /// tell which reward was earned.
    /// </summary>
    public static event Action<string> OnRewardAdSuccesses;

    private const string PublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

    private const string APIKey = "YOUR_HEYZAP_API_KEY";

    public const string RewardAdTagTips = "tips";

    public const string RewardAdTagGameLevelEnd = "game_level_end";

    public const string RewardAdUnlockItem = "unlock_item";

    [SerializeField] private List<AdvertismentBannerSubstrates> _substrates = new List<AdvertismentBannerSubstrates>();

    /// <summary>
    /// Set while a connection check is running so further level loads don't start another; cleared
    /// by both the success and failure callbacks.
    /// </summary>
    private static bool _isRequestStarted;

    /// <summary>
    /// Set once the connection check succeeds; after that, level loads no longer check or
    /// initialize again.
    /// </summary>
    private static bool _isAdInitialized;

	/// <summary>
	/// Blocks a second reward ad while one is running; cleared on hide or failure, on every level
	/// load and when the app resumes from pause.
	/// </summary>
	private static bool _isRewardAdInProgress;

    /// <summary>
    /// Availability as last reported by the listeners: true after available, false after
    /// fetch_failed, hide or failure, so a shown ad stays unavailable until the next fetch reports
    /// available.
    /// </summary>
    private static bool _isVideoAdsAvailable;

    private static bool _isIncentivizeAdsAvailable;
    
    /// <summary>
    /// Volume saved when an ad shows and restored when it hides or fails; shared by the video and
    /// incentivized listeners.
    /// </summary>
    private float _cachedSound;

    private static AdvertismentController _instance = null;

    /// <summary>
    /// Первый ли запуск игры?
    /// </summary>
    public static bool IsFirstStart
    {
      get
      {
        // True until the FixikRank1 achievement counter exceeds 3: a counter of 3 still counts as
        // a first start, 4 does not.
        return !(AchiveDirectory.GetAchiveCounter(AchiveDirectory.FindAchiveViaEnum(Enums.Achives.FixikRank1)) > 3);
      }
    }

    private void OnEnable()
    {
      LevelChanger.doorsOpened += ShowBanners;
      LevelChanger.doorsClose += HideBanners;
      InAppDictionary.OnAdRemoved += HideBanners;
    }

    private void OnDisable()
    {
      LevelChanger.doorsOpened -= ShowBanners;
      LevelChanger.doorsClose -= HideBanners;
      InAppDictionary.OnAdRemoved -= HideBanners;
    }

    private void OnLevelWasLoaded(int levelId)
    {
	    _isRewardAdInProgress = false;
	    if (!_isRequestStarted && !_isAdInitialized)
	    {		    
		    _isRequestStarted = true;
		    InternetConnection.CheckConnection(InternetSuccesses, InternetFailed, InternetConnection.ConnectionLostMessage.none);
	    }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
	    // Returning from pause clears the in-progress guard, so it cannot stay set once the app is
	    // back in the foreground.
	    if (!pauseStatus) _isRewardAdInProgress = false;
    }

    private void InternetSuccesses()
    {
      _isRequestStarted = false;
	  _isAdInitialized = true;
      Init();
    }

    private void InternetFailed()
    {
      _isRequestStarted = false;
    }

    private void Init()
    {
      InitHeyzap();
    }

    private void AdMobInit()
    {
      new AdMobManager(_substrates);
    }

    private void InitHeyzap()
    {
      HZVideoAd.AdDisplayListener videoListener = delegate(string adState, string adTag)
      {
        // Audio is silenced here and restored only in the hide and failed branches.
        if (adState.Equals("show"))
        {
          _cachedSound = AudioListener.volume;
		  StatisticController.LogEvent("PROFIT", "show_ads", string.Empty);
          AudioListener.volume = 0;
          AudioListener.pause = true;
        }
        if (adState.Equals("hide"))
        {          
          AudioListener.volume = _cachedSound;
          AudioListener.pause = false;
          FullScreenAdClosed();
          // The shown ad is consumed: availability drops to false and a new fetch starts; the flag
          // returns to true only through the available state.
          _isVideoAdsAvailable = false;
          HZVideoAd.Fetch();
        }
        if (adState.Equals("failed"))
        {
          AudioListener.volume = _cachedSound;
          AudioListener.pause = false;
          FullScreenAdClosed();
          _isVideoAdsAvailable = false;
          HZVideoAd.Fetch();
        }
        if (adState.Equals("fetch_failed"))
        {
          _isVideoAdsAvailable = false;
        }
        if (adState.Equals("available"))
        {
          _isVideoAdsAvailable = true;
        }
      };
      HZVideoAd.SetDisplayListener(videoListener);

      HZIncentivizedAd.AdDisplayListener rewardListener = (adState, adTag) =>
      {
		AdDebug("Ad state = " + adState + "; Ad tag = " + adTag);
        if (adState.Equals("show"))
        {
          _cachedSound = AudioListener.volume;
		  StatisticController.LogEvent("PROFIT", "show_ads", string.Empty);
          AudioListener.volume = 0;
          AudioListener.pause = true;
          _isRewardAdInProgress = true;
        }
        if (adState.Equals("hide"))
        {
	        AdDebug("on hide set " +  _isIncentivizeAdsAvailable);
	        AudioListener.volume = _cachedSound;
          AudioListener.pause = false;
          _isRewardAdInProgress = false;
	        _isIncentivizeAdsAvailable = false;
	        // Only the level-end tag, the one ShowFullScreenAd uses, reports a full-screen close;
	        // tips and unlock-item ads close without it.
	        switch (adTag)
	        {
		        case RewardAdTagGameLevelEnd:
			        FullScreenAdClosed();
		        break;
	        }
          HZIncentivizedAd.Fetch();
		}

        if (adState.Equals("failed"))
        {
	        AdDebug("on failed set " +  _isIncentivizeAdsAvailable);
			AudioListener.volume = _cachedSound;
	        AudioListener.pause = false;
	        _isRewardAdInProgress = false;
	        _isIncentivizeAdsAvailable = false;
	        switch (adTag)
	        {
			        case RewardAdTagGameLevelEnd:
            FullScreenAdClosed();
			        break;
	        }
	        HZIncentivizedAd.Fetch();          
        }
        if (adState.Equals("fetch_failed"))
        {
	        _isIncentivizeAdsAvailable = false;
          AdDebug("on fetch_failed set " + _isIncentivizeAdsAvailable);
        }
        if (adState.Equals("available"))
        {
	        _isIncentivizeAdsAvailable = true;
          AdDebug("on available set " + _isIncentivizeAdsAvailable);
        }
        if (adState.Equals("incentivized_result_complete"))
        {
            if (OnRewardAdSuccesses != null)
                OnRewardAdSuccesses(adTag);
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
      };
      HZIncentivizedAd.SetDisplayListener(rewardListener);

      HZBannerAd.AdDisplayListener bannerListener = (adState, adTag) =>
      {
        // A banner is shown as soon as one loads, but only while ads are active for the player.
        if (adState == "loaded" && InAppDictionary.IsAdActive())
        {
          ShowHeyzapBanners();
        }

        if (adState == "error")
        {
        }

        if (adState == "click")
        {
        }
      };
      HZBannerAd.SetDisplayListener(bannerListener);

      // Listeners are registered before Start, then the first video and incentivized ads are
      // fetched.
      HeyzapAds.Start(PublisherId, HeyzapAds.FLAG_NO_OPTIONS);
      HZVideoAd.Fetch();
      HZIncentivizedAd.Fetch();
    }

    /// <summary>
    /// Returns whether an ad was started; callers waiting for the close rely on
    /// OnFullScreenAdClosed, which both ad kinds chosen here raise on hide or failure.
    /// </summary>
    public static bool ShowFullScreenAd()
    {
      if (!InAppDictionary.IsAdActive())
      {
        AdDebug("Break IsAdActive = " + InAppDictionary.IsAdActive());
        return false;
      }
      if (IsFirstStart)
      {
        AdDebug("Break IsFirstStart");
        return false;
      }
	  if (ShowRewardAd(RewardAdTagGameLevelEnd))
	  {
		  AdDebug("Show Ad = reward");
		  return true;
	  }
	  if (ShowVideoAd())
	  {
		AdDebug("Show Ad = video");
		return true;
	  }
	  AdDebug("Show Ad = miss");
	  return false;
    }

    /// <summary>
    /// Show video ad
    /// </summary>
    /// <returns>Is ad showed</returns>
    public static bool ShowVideoAd()
    {
      // Both the SDK and the listener flag must report the ad as available.
      if (HZVideoAd.IsAvailable() && _isVideoAdsAvailable)
      {
        HZVideoAd.Show();
        return true;
      }
      return false;
    }

    public static bool ShowRewardAd(string tag)
    {
        if (_isRewardAdInProgress)
        {
			AdDebug("Break incentivized ad with _isRewardAdInProgress = " + _isRewardAdInProgress);
            return false;
        }

		if (IsRewardAdAvailable())
        {
			AdDebug("Start show reward ad");
			// The guard is set before the SDK show call, so a second call before the show state
			// arrives returns false.
			_isRewardAdInProgress = true;
          var showOptions = new HZIncentivizedShowOptions();
          showOptions.Tag = tag;
          HZIncentivizedAd.ShowWithOptions(showOptions);
          return true;
        }
        return false;
    }

    public static bool IsRewardAdAvailable()
    {
		var rewardAdState = HZIncentivizedAd.IsAvailable() && _isIncentivizeAdsAvailable;
		AdDebug("Incentivized state = " + rewardAdState);
		return rewardAdState;
    }

    public static void ShowBanners()
    {
    }

    private static void ShowHeyzapBanners()
    {
      var showOptions = new HZBannerShowOptions();
      // The six room levels put the banner at the top and the Game level at the bottom; any other
      // level shows no banner.
      switch (Levels.GetLevelId(Application.loadedLevelName))
      {
          case Level.LivingRoom:
          case Level.KitchenRoom:
          case Level.BedRoom:
          case Level.HallRoom:
          case Level.BathRoom:
          case Level.CabinetRoom:
		  showOptions.Position = HZBannerShowOptions.POSITION_TOP;
          HZBannerAd.ShowWithOptions(showOptions);
          break;
        case Level.Game:
          showOptions.Position = HZBannerShowOptions.POSITION_BOTTOM;
          HZBannerAd.ShowWithOptions(showOptions);
          break;
      }
    }

    public static void HideBanners()
    {
    }

    /// <summary>
    /// Raises OnFullScreenAdClosed when it has subscribers and does nothing otherwise.
    /// </summary>
    public static void FullScreenAdClosed()
    {
      if (OnFullScreenAdClosed != null)
      {
        OnFullScreenAdClosed();
      }
    }

    private static void AdDebug(string message)
    {

    }
  }

}
