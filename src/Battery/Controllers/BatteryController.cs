/*
 * Keeps the player's battery data alive across scenes as a singleton, stores it as JSON in
 * PlayerPrefs and runs an hourly refill timer. Awake either loads saved data or creates new data.
 * After that, each data change, app pause and scene load writes the data back. Tutorial end and
 * rewarded ads arrive through static events, and picking up a battery lowers the current room's
 * count. AddBattery credits energy, raises OnBatteryPicked and can fly a pickup animation to a
 * point or to a tagged object. After each scene load in a room, a separate controller is spawned
 * to place that room's batteries.
 */
using System;
using Battery.Data;
using Assets.Scripts.Com;
using static Assets.Scripts.Com.Enums;
using Battery.Views;
using Newtonsoft.Json;
using UnityEngine;
 using Assets.Scripts.Com.Rooms;

namespace Battery.Controllers
{
    public sealed class BatteryController : SingletonMonoBehaviour<BatteryController>
    {
        /// <summary>
        /// Null until Load assigns it; OnDisable and OnLevelWasLoaded check for null before using
        /// it.
        /// </summary>
        private BatterySystemData _data;
        private const string ANIMATION_PREFAB_PATH = "Battery/BatteryReceived";
        /// <summary>
        /// Raised after every AddBattery call, whatever the sign of the value, including the ad
        /// reward.
        /// </summary>
        public static event Action OnBatteryPicked;

        public BatterySystemData mData
        {
            get
            {
                return _data;
            }
        }

        protected override void OnAwake()
        {
            Load();
        }

        private void OnEnable()
        {
            RoomItemsManager.OnTutorEnd += OnTutorEndHandler;
            AdvertismentController.OnRewardAdSuccesses += RewardAdSuccesses;
        }

        private void OnDisable()
        {
            RoomItemsManager.OnTutorEnd -= OnTutorEndHandler;
            AdvertismentController.OnRewardAdSuccesses -= RewardAdSuccesses;
            if (mData != null)
            {
                mData.OnValuesChanged -= OnBatteryDataChangedHandler;
            }
        }

        void InitializeData()
        {
            // New data has a zero-count entry for each room and a default SpawnTime, so
            // IsTimeToGenerate reports true until something spawns.
            _data = new global::Battery.Data.BatterySystemData(true);
            if (mData != null)
            {
                // Subscribing here makes every later change save itself through
                // OnBatteryDataChangedHandler.
                mData.OnValuesChanged += OnBatteryDataChangedHandler;
            }
        }

        void InitializeData(Assets.Scripts.Com.Enums.Level levelType)
        {
            if (mData == null)
                InitializeData();
            // Fills the given room to five unless it is already full, which also restarts the hour
            // from now, so CheckTiming then schedules its next run about an hour later.
            mData.GenerateBatteryOnLevel(levelType);
            CheckTiming();
        }

        /// <summary>
        /// Called by name through Invoke, so renaming breaks the timer. After a generation the
        /// next check is scheduled an hour on; when no room was refilled, the next check comes from
        /// the next Load or InitializeData.
        /// </summary>
        void CheckTiming()
        {
            // A generation resets SpawnTime to now, so the second test normally sees time
            // remaining and arms the timer.
            if (mData.IsTimeToGenerate())
                mData.GenerateBatteryOnLevel();
            // Example: a SpawnTime 40 minutes ago leaves 20 minutes, so the next check fires in
            // 1200 seconds.
            if (!mData.IsTimeToGenerate())
                Invoke("CheckTiming", (float)mData.GetTimeToSpawnBattery().TotalSeconds);
        }

        void CreateOnLevelController()
        {
            // The BatteryOnLevelController on the new object places the room's batteries in its
            // Start.
            new GameObject("BatteryOnLevelController", typeof(BatteryOnLevelController));
        }

        public void PickBattery()
        {
            // Only lowers the current room's remaining count; energy is credited separately
            // through AddBattery.
            mData.PickBattery(Levels.GetCurrentLevel());
        }

        public void AddBattery(int value)
        {
            mData.AddEnergy(value);
            RaiseOnBatteryPicked();
        }

        public void AddBattery(int value, Vector3 animStartPoint, Vector3 animEndPoint)
        {
            AddBattery(value);
            ShowPickAnimation(value, animStartPoint, animEndPoint);
        }

        public void AddBattery(int value, Vector3 animStartPoint, string tag)
        {
            AddBattery(value);
            // When no object carries the tag, the energy is still credited but no animation plays.
            var objWithTag = GameObject.FindGameObjectWithTag(tag);
            if (objWithTag == null)
            {
                return;
            }
            ShowPickAnimation(value, animStartPoint, objWithTag.transform.position);
        }

        public void ShowPickAnimation(int value, Vector3 startPoint, Vector3 animEndPoint)
        {
            var animationPrefab = Resources.Load<GameObject>(ANIMATION_PREFAB_PATH);
            if (animationPrefab == null)
                return;
            var inst = Instantiate(animationPrefab, startPoint, Quaternion.identity) as GameObject;
            // The element count is the absolute value clamped to 1..10, so 1 gives one flying
            // element, -3 gives three and 25 gives ten.
            inst.GetComponent<BatteryRecievedAnimation>().ShowAnimation(Mathf.Clamp(Mathf.Abs(value), 1, 10), animEndPoint);
        }

        void OnTutorEndHandler(Assets.Scripts.Com.Enums.Level levelType)
        {
            InitializeData(levelType);
        }

        void OnBatteryDataChangedHandler()
        {
            Save();
        }

        void OnApplicationPause(bool isPaused)
        {
            if (isPaused) Save();
        }

         void OnLevelWasLoaded(int Id)
        {
            if (mData == null)
                return;
            // Every scene change saves the data, but only levels in BatterySystemData's room list
            // get batteries placed.
            Save();
            Assets.Scripts.Com.Enums.Level level = Assets.Scripts.Com.Levels.GetCurrentLevel();
            if (mData.IsRoom(level))
            {
                CreateOnLevelController();
            }
        }

        void RewardAdSuccesses(string adTag)
        {
            // Only the ad tagged "tips" pays out: ten batteries, with no animation.
            if(adTag == "tips") 
                AddBattery(10);
        }

        void RaiseOnBatteryPicked()
        {
            if (OnBatteryPicked != null)
            {
                OnBatteryPicked();
            }
        }

        void Save()
        {
            var jsonString = JsonConvert.SerializeObject(_data);
            // The whole object, including room counts, SpawnTime and the energy field, is stored
            // under one PlayerPrefs key that Load reads back.
            PlayerPrefs.SetString("AppCache/Battery.cfg", jsonString);
        }

        void Load()
        {
            var jsonString = PlayerPrefs.GetString("AppCache/Battery.cfg", null);
            if (string.IsNullOrEmpty(jsonString))
            {
                // With nothing saved, the living room is filled at once and the timer starts an
                // hour from now.
                InitializeData(Level.LivingRoom);
            }
            else
            {
                _data = JsonConvert.DeserializeObject<BatterySystemData>(jsonString);
                if (mData != null)
                {
                    mData.OnValuesChanged += OnBatteryDataChangedHandler;
                }

                // Restored data may already be past its hour, so CheckTiming can generate
                // immediately before it schedules the next check.
                CheckTiming();
            }
        }
    }
}
