using Assets.Scripts.Com.Services.AnotherApps;

namespace Assets.Scripts.Com.HomeScene
{
    public class HomeSceneScreensScrollToUpButton : HomeSceneScreensScrollButton
    {
        protected override void Action()
        {
            HomeSceneScreensManager.ScreenScreens(HomeSceneScreensManager.ScrollUp);
            
            // This undoes the SetScrollEnable(true) made in HomeSceneAnotherAppScreenShow.
            AnotherAppsManager.SetScrollEnable(false);
        }
    }
}
