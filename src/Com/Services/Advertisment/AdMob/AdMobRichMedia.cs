/*
 * Full-screen interstitial ad. After its id is checked, it requests an InterstitialAd, destroying
 * any previous one, and records whether it loaded. ShowBanner shows the ad only when ads are on
 * and it has loaded, and calls LevelChanger.SetCloseAdOnAppPause first. Closing the ad requests
 * the next one at once and notifies AdvertismentController; a failed load sends the same notice.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment.AdMob
{
	public class AdMobRichMedia : AbstractAdMobBanner
    {
	    private InterstitialAd _insertitial;
        private bool _bannerIsLoaded;

        public AdMobRichMedia(AdvertismentDictionary.BannerType bannerType, string bannerId)
        {
            ConfigureAd(bannerType, bannerId);
        }
        private bool _isActive
        {
            get
            {
                if ( _isAdActive && _bannerIsLoaded  )
                    return true;

                return false;
            }
        }

        protected override bool CheckConfigurationParams( )
        {
            if ( !String.IsNullOrEmpty(_bannerId) )
                return true;

            return false;
        }
        /// <summary>
        /// Конфигурация ,проверявет, что заполнены все поля и запрашивает создания и загрузку баннера
        /// </summary>
	    void ConfigureAd(AdvertismentDictionary.BannerType bannerType, string bannerId)
	    {

            _bannerType = bannerType;
	        _bannerId = bannerId;

            if (!CheckConfigurationParams())
            {
                BannerConfigurationError();
                return;
            }

	        RequestAd( );
	    }

        protected override void RequestAd()
        {
	        // Cleared first so ShowBanner declines while the replacement loads.
	        _bannerIsLoaded = false;
	        // Destroys the previous interstitial before reassigning, so only one is held at a
	        // time.
	        if ( _insertitial != null )
	            _insertitial.Destroy();
	        _insertitial = new InterstitialAd(_bannerId);

            //Подключение делегата,для процесса загрузки
	        _insertitial.AdFailedToLoad += FailedLoading;
	        _insertitial.AdLoaded += FinishLoading;
            _insertitial.AdClosed += HandlelClosed;

            //Запрос на автоматическую загрузку сразу после создания.
	        _insertitial.LoadAd(_createAdRequest);
	    }

	    /// <summary>
	    /// Sends the same FullScreenAdClosed notice as a real close, so the controller hears about
	    /// a failure as well as a close.
	    /// </summary>
	    void FailedLoading(object sender, System.EventArgs args)
	    {
	        Debug.Log("fail");
            _bannerIsLoaded = false;
            AdvertismentController.FullScreenAdClosed();
	    }

	    void FinishLoading(object sender, System.EventArgs args)
	    {
            Debug.Log("finish");
	        _bannerIsLoaded = true;
	    }

	    /// <summary>
	    /// Requests the next ad before notifying, so loading starts as soon as this ad closes.
	    /// </summary>
	    void HandlelClosed(object sender, System.EventArgs args)
	    {
            Debug.Log("close");
            RequestAd( );
            AdvertismentController.FullScreenAdClosed();
	    }

        /// <summary>
        /// Returns false without showing anything when ads are off or the ad is still loading.
        /// </summary>
        protected override bool ShowBanner()
        {
	       if ( _isActive )
            {
                Scenes.LevelChanger.SetCloseAdOnAppPause( );
                _insertitial.Show();
                return true;
            }
            return false;
	    }
    }
}
