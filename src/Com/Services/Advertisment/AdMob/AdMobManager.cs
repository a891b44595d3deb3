/*
 * AdMob variant of AbstractAdvertismentManager, with static slots for a top and a bottom banner
 * and static entry points to show or hide the banners.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment.AdMob
{
    public class AdMobManager : AbstractAdvertismentManager
    {
        public AdMobManager(List<AdvertismentBannerSubstrates> substrates) {  }

        protected override void Init(List<AdvertismentBannerSubstrates> substrates) { }

        private static AbstractBanner _bottomBanner;
        private static AbstractBanner _topBanner;

        public static void BannersShow( )
        {
        }

        public static void BannersHide( )
        {
        }
    }
}
