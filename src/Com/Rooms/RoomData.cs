/*
 * Holds one room's unlock price and its lock state. The state is kept in PlayerPrefs under a key
 * built from the room's level name, and a constructor-supplied default applies until a value has
 * been saved.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomData
    {
        private const string PrefsPrefix = "STATE_ROOM_{0}";

        private const int LockedState = 1;
        private const int UnlockedState = 0;

        public Enums.Level Room;
        public bool IsLockedDefault;
        public int PriceToUnlock;

        public RoomData(Enums.Level room, bool isLockedDefault,int priceToUnlock)
        {
            Room = room;
            IsLockedDefault = isLockedDefault;
            PriceToUnlock = priceToUnlock;
        }

        public bool IsLocked
        {
           // A stored 1 reads as locked and any other value as unlocked. With no saved key the
           // default decides, so the laboratory reads as locked until it is set. The setter writes
           // under the same key.
           get { return PlayerPrefs.GetInt(string.Format(PrefsPrefix, Room),IsLockedDefault? LockedState: UnlockedState) == LockedState ? true : false; }
           set { PlayerPrefs.SetInt(string.Format(PrefsPrefix, Room), value == true ? LockedState : UnlockedState); }
        }
    }
}
