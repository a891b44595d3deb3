/*
 * Runs the screens manager's scroll with its ScrollDown value whenever this button's action fires.
 */
namespace Assets.Scripts.Com.HomeScene
{
    /// <summary>
    /// Кнопка "Предыдущий экран"
    /// </summary>
    public class HomeSceneScreensScrollToDownButton : HomeSceneScreensScrollButton
    {
        protected override void Action()
        {
            HomeSceneScreensManager.ScrollScreens(HomeSceneScreensManager.ScrollDown);
        }

    }
}
