/*
 * Calls RoomSceneController.UnlockCurrentRoom on press, unlike the try button's
 * TryToUnlockCurrentRoom.
 */
namespace Assets.Scripts.Com
{
    /// <summary>
    /// Кнопка разблокровки комнаты
    /// </summary>
    public class PopupUnlockRoomButton : Button
    {

        protected override void ButtonAction()
        {
            RoomSceneController.UnlockCurrentRoom();
        }
    } 
}
