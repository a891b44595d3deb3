/*
 * On press, asks RoomSceneController to try unlocking the current room.
 */
namespace Assets.Scripts.Com
{
    public class PopupTryToUnlockRoomButton : Button
    {

        protected override void ButtonAction()
        {
            RoomSceneController.TryToUnlockCurrentRoom();
        }
    } 
}
