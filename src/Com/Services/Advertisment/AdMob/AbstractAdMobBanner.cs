/*
 * Shared base for AdMob ads. It holds the unit id, builds a fresh ad request on each read, and
 * logs an error naming the banner when its settings are wrong. Subclasses override
 * CheckConfigurationParams and RequestAd; the base check returns false.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment.AdMob
{
    public abstract class AbstractAdMobBanner : AbstractBanner
    {
        protected string _bannerId;

        protected static AdRequest _createAdRequest
        {
            // Each read builds a new request with the "game" keyword, child-directed tagging
            // turned on, and a color_bg extra.
            get { return new AdRequest.Builder( ).AddKeyword( "game" ).TagForChildDirectedTreatment( true ).AddExtra( "color_bg","9B30FF" ).Build( );}
        }

        protected virtual bool CheckConfigurationParams( )
        {
            return false;
        }
        protected void BannerConfigurationError( )
        {
            Debug.LogError( String.Format("Incorrect settings for ad {0}",AdvertismentDictionary.GetBannerName(_bannerType)) );
        }

        protected virtual void RequestAd( )
        {
        }
    }
}
