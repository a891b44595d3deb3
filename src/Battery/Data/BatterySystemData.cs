/*
 * Serializable model of the battery economy: the player's energy total, a lifetime picked count,
 * per-room remaining battery counts and the time of the last refill. A refill sets a room to
 * DEFAULT_SPAWN_COUNT and stamps SpawnTime. The one-hour DeltaTime, measured from that stamp,
 * decides when the next refill is due. Every change made through its methods raises
 * OnValuesChanged, which the controller uses to save and views use to redraw.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com;
using static Assets.Scripts.Com.Enums;
using Newtonsoft.Json;
using UnityEngine;

namespace Battery.Data
{
    [Serializable]
    public sealed class BatterySystemData : INotifier
    {
        /// <summary>
        /// Fixed list of levels treated as rooms; it decides both what IsRoom accepts and which
        /// entries a generated instance starts with.
        /// </summary>
        private readonly List<Level> _rooms = new List<Level>(){
        Level.BathRoom,
        Level.BedRoom,
        Level.CabinetRoom,
        Level.HallRoom,
        Level.KitchenRoom,
        Level.LaboratoryRoom,
        Level.LivingRoom
        };
        /// <summary>
        /// Serialized directly because the public property is excluded from JSON; new data starts
        /// with a balance of 30.
        /// </summary>
        [JsonProperty]
        private int _currentBatteryCount = 30;
        public const int DEFAULT_SPAWN_COUNT = 5;
        private readonly TimeSpan DeltaTime = new TimeSpan(1, 0, 0);

        public int TotalPickedBattery { get; set; }

        [JsonIgnore]
        public int CurrentBatteryCount
        {
            get
            {
                return _currentBatteryCount;
            }
            private set
            {
                // Clamped at zero, so spending 5 from a balance of 3 leaves 0.
                _currentBatteryCount = Mathf.Clamp(value, 0, Int32.MaxValue);
                RaiseOnValuesChanged();
            }
        }

        public DateTime SpawnTime { get; set; }

        /// <summary>
        /// Battery spawn count on levels
        /// </summary>
        public List<BatteryLevelData> mLevelsData { get; set; }

        public event Action OnValuesChanged;

        public BatterySystemData(bool generate)
        {
            // With false, mLevelsData stays null and has to be filled from saved JSON.
            if (generate)
            {
                mLevelsData = new List<BatteryLevelData>();
                foreach (var room in _rooms)
                {
                    var data = new BatteryLevelData(room, 0);
                    mLevelsData.Add(data);
                }
            }
        }


        public bool IsRoom(Level levelType)
        {
            return _rooms.Contains(levelType);
        }

        public void AddEnergy(int value)
        {
            CurrentBatteryCount += value;
            // Only positive amounts count toward TotalPickedBattery; the balance still goes down
            // for negative ones.
            if (value > 0)
            {
                TotalPickedBattery += value;
            }
        }

        /// <summary>
        /// Generate battery on random room
        /// </summary>
        public void GenerateBatteryOnLevel()
        {
            if (mLevelsData == null || mLevelsData.Count <= 0)
                return;
            // Only rooms below five are candidates; when all are full nothing changes and
            // SpawnTime keeps its old value.
            var rooms = mLevelsData.FindAll(a => a.SpawnCount < DEFAULT_SPAWN_COUNT);
            if (rooms == null || rooms.Count == 0) return;
            var room = rooms.GetRandomItem();
            room.SpawnCount = DEFAULT_SPAWN_COUNT;
            SpawnTime = DateTime.Now;
            RaiseOnValuesChanged();
        }

        public void GenerateBatteryOnLevel(Level levelType)
        {
            var room = mLevelsData.Find(a => a.LevelType == levelType);
            // A full room is left alone and SpawnTime does not move.
            if (room == null || room.SpawnCount >= DEFAULT_SPAWN_COUNT) return;
            room.SpawnCount = DEFAULT_SPAWN_COUNT;
            SpawnTime = DateTime.Now;
            RaiseOnValuesChanged();
        }

        public void PickBattery(Level levelType)
        {
            var room = mLevelsData.Find(a => a.LevelType == levelType);
            if (room == null) return;
            room.SpawnCount--;
            RaiseOnValuesChanged();
        }

        public bool IsTimeToGenerate()
        {
            // Example: a SpawnTime 61 minutes ago gives minus one minute, so the method returns
            // true; 40 minutes ago leaves 20 minutes and returns false.
            var timeToNextSpawn = DeltaTime - (DateTime.Now - SpawnTime);
            Debug.Log("time to next battery generation Hours:" + timeToNextSpawn.Hours + " Minutes:" + timeToNextSpawn.Minutes + " total secs" + timeToNextSpawn.TotalSeconds);
            if (timeToNextSpawn.TotalSeconds > 0)
            {
                return false;
            }
            return true;
        }

        public TimeSpan GetTimeToSpawnBattery()
        {
            TimeSpan timeToNextSpawn = DeltaTime - (DateTime.Now - SpawnTime);
            return timeToNextSpawn;
        }

        public int GetBatteryCountOnLevel(Level levelType)
        {
            var room = mLevelsData.Find(a => a.LevelType == levelType);
            // Levels without an entry report zero batteries.
            if (room == null)
                return 0;
            return room.SpawnCount;
        }

        public void RaiseOnValuesChanged()
        {
            if (OnValuesChanged != null)
            {
                OnValuesChanged();
            }
        }
    }
}
