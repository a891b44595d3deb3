namespace Assets.Scripts.Com.Rooms
{
    /// <summary>
    /// A room part that RoomSceneController starts once the room is open: true on the scene's own
    /// start, false when the room has just been unlocked.
    /// </summary>
    public interface IRoomSceneManager
    {
        void StartManager(bool isStartScene);
    }
}
