/*
 * Fixed table of rooms. Every room except the laboratory starts unlocked and free; the laboratory
 * starts locked with a price of 1000. Lookup by level logs a message and returns null when a level
 * has no entry. The random pick draws only from rooms whose stored state is unlocked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomDataDictionary
    {
        static List<RoomData> _roomsData = new List<RoomData>
        {
            new RoomData(Enums.Level.LivingRoom,false,0),
            new RoomData(Enums.Level.KitchenRoom, false, 0),
            new RoomData(Enums.Level.BedRoom,false,0 ),
            new RoomData(Enums.Level.HallRoom,false,0),
            new RoomData(Enums.Level.BathRoom,false,0),
            new RoomData(Enums.Level.CabinetRoom,false,0),
            new RoomData(Enums.Level.LaboratoryRoom,true,1000)
        };

        public static RoomData GetRoomData(Enums.Level level)
        {
            var roomData = _roomsData.FirstOrDefault(a => a.Room == level);
            if (roomData == null)
            {
                Debug.Log("Missing data for Room = " + level);
            }
            return roomData;
        }

        public static RoomData GetRandomOpenedRoom()
        {
            // IsLocked is read from PlayerPrefs at the moment of the call, so the laboratory joins
            // the pool once it has been unlocked.
            return _roomsData.Where(a => !a.IsLocked).ToList().GetRandomItem();
        }

    }
}
