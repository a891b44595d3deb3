/*
 * Scrolls the home screens one step up and turns off the other-apps scroll, reversing what the
 * other-apps show button enables.
 */
using Assets.Scripts.Com.Services.AnotherApps;

namespace Assets.Scripts.Com.HomeScene
{
    public class HomeSceneScreensScrollToUpButton : HomeSceneScreensScrollButton
    {
        protected override void Action()
        {
            HomeSceneScreensManager.ScrollScreens(HomeSceneScreensManager.ScrollUp);
            
            AnotherAppsManager.SetScrollEnable(false);
        }
    }
}
