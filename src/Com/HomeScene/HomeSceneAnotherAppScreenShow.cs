/*
 * Opens the other-apps screen: when AbstractAnotherAppsRequest reports a cache, it initialises
 * AnotherAppsManager, scrolls the home screens one step down and enables that manager's scrolling;
 * the show event is logged in either case.
 */
using Assets.Scripts.Com.Services.AnotherApps;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    public class HomeSceneAnotherAppScreenShow : HomeSceneScreensScrollButton
    {
        protected override void Action()
        {
            if (AbstractAnotherAppsRequest.IsCacheExist)
            {
                Debug.Log(1);
                AnotherAppsManager.Instance.Init();
            
                HomeSceneScreensManager.ScrollScreens(HomeSceneScreensManager.ScrollDown);

                AnotherAppsManager.SetScrollEnable(true);
            }
            
            StatisticController.LogEvent("MOREAPPS", "show_moreapps", string.Empty, 0L);
        }
    }
}
