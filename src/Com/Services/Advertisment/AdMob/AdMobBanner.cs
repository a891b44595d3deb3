/*
 * Banner ad whose constructor stores its settings and checks that an id and at least one active
 * scene were given. Only then does it create a BannerView and start loading it; bad settings log
 * an error and leave no view. Either load outcome records whether the banner loaded and calls
 * ShowBanner. ShowBanner shows the banner only when ads are on, it has loaded, and the current
 * scene is in the active list; otherwise it hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment.AdMob
{
	public class AdMobBanner : AbstractAdMobBanner
    {
        private AdSize _bannerSize;
        private AdPosition _bannerPosition;
        private BannerView _banner;
        private bool _bannerIsLoaded;

        private List<string> _bannerActiveScenes = new List<string>( );

        public AdMobBanner(AdvertismentDictionary.BannerType bannerType, List<string> bannerActiveScenes,
            List<MeshRenderer> bannerSubstrates, string bannerId, AdSize bannerSize, AdPosition bannerPosition)
        {
            ConfigureAd(bannerType,bannerActiveScenes,bannerSubstrates,bannerId,bannerSize,bannerPosition);
        }

        /// <summary>
        /// All three conditions must hold. The scene check reads the loaded level's name on each
        /// call, so it follows scene changes.
        /// </summary>
        private bool _isActive
        {
            get
            {
                if ( _isAdActive && _bannerIsLoaded && _bannerActiveScenes.Contains(Application.loadedLevelName))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// A null or empty scene list fails the check, so a banner with no scenes is never
        /// requested.
        /// </summary>
        protected override bool CheckConfigurationParams( )
        {
            if ( !String.IsNullOrEmpty(_bannerId) && _bannerActiveScenes != null && _bannerActiveScenes.Count>   0 )
                return true;

            return false;
        }
        /// <summary>
        /// Конфигурация ,проверявет, что заполнены все поля и запрашивает создания и загрузку баннера
        /// </summary>
	    void ConfigureAd(AdvertismentDictionary.BannerType bannerType, List<string> bannerActiveScenes ,List<MeshRenderer> substrates, string bannerId ,AdSize bannerSize, AdPosition bannerPosition)
	    {
            _bannerType = bannerType;
            _bannerActiveScenes = bannerActiveScenes;
            _bannerSubstrates = substrates;
            _bannerId = bannerId;
	        _bannerSize = bannerSize;
	        _bannerPosition = bannerPosition;

            if ( !CheckConfigurationParams( ) )
            {
                BannerConfigurationError( );
                return;
            }

            RequestAd();
	    }
        protected override void RequestAd( )
        {
            // The view is built from the stored id, size and position, and both load handlers are
            // attached before LoadAd is called.
            _banner = new BannerView(_bannerId,_bannerSize,_bannerPosition);

            //Подключение делегата,для процесса загрузки
            _banner.AdLoaded += BannerFinishLoading;
            _banner.AdFailedToLoad += BannerFailedFinishLoading;

            //Запрос на автоматическую загрузку сразу после создания.
	        _banner.LoadAd(_createAdRequest);
	    }

        void BannerFinishLoading(object sender, EventArgs args)
	    {
	        _bannerIsLoaded = true;
            ShowBanner();
	    }

        /// <summary>
        /// A failed load marks the banner as not loaded, so the ShowBanner call that follows hides
        /// it.
        /// </summary>
        void BannerFailedFinishLoading(object sender, AdFailedToLoadEventArgs args)
        {
            _bannerIsLoaded = false;
            ShowBanner();
        }
        
        /// <summary>
        /// Returns whether the banner is now shown; every false result comes together with a
        /// HideBanner call.
        /// </summary>
        protected override bool ShowBanner()
        {
            if ( _isActive )
            {               
                _banner.Show( );
		        return true;
            }
            HideBanner( );
            return false;
	    }

        /// <summary>
        /// Misconfigured banners have no _banner from RequestAd, so there is nothing to hide.
        /// </summary>
        protected override void HideBanner()
        {
	        if ( _banner != null )
	            _banner.Hide();
	    }
        
    }
}
