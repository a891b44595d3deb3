namespace Assets.Scripts.Com.Rooms
{
    // The class to show the level selection window.
    public class ChooseRoomShowButton : Button
    {
        /// <summary>
        /// Needs ChooseRoomManager.Awake to have run first to set Instance.
        /// </summary>
        protected override void ButtonAction()
        {
            ChooseRoomManager.Instance.ShowWindow();
        }
    }
}
