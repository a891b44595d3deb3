/*
 * Sets up a room when the scene starts. StartManager counts scenes for ad timing and resets the
 * broken-item counter. It then prepares either the normal room, choosing which items break, or a
 * tutorial phase. After that it initialises every RoomItem_scene, moves the bolt and spider and
 * checks achievements. Breaking favours items whose ChanceOfBreakage has grown from being passed
 * over, and a per-scene PlayerPrefs flag gives the first visit its full set of broken items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.Achives;
using Assets.Scripts.Com.Scenes;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomItemsManager : MonoBehaviour, IRoomSceneManager
    {
        #region PrivateFields

        [SerializeField]
        private Enums.Level _level;

        private List<RoomItem> _items = new List<RoomItem>();

        /// <summary>
        /// Static counter that the item views increment in Init; StartManager zeroes it before they
        /// run.
        /// </summary>
        public static int CountBrokenItems;

        public GameObject DrytsTytsPrefab;

        /// <summary>
        /// Upper limit of broken items in this room; the first visit fills up to it, and later
        /// loads add at most one.
        /// </summary>
        [SerializeField]
        private int _maxBrokentItemCount = 3;

        private int _brokenItemCount;

        private const string TutorObjectPhase1TagName = "TutorialObjPhase1";

        [SerializeField]
        private List<GameObject> _tutorialPhaseOne;

        [SerializeField]
        private GameObject _tutorialPhaseOneHand;

        [SerializeField]
        private List<GameObject> _tutorialPhaseTwo;

        private Queue<AchiveData> _achiveForRecived;

        #endregion

        #region Events

        public static event Action<Enums.Level> OnTutorEnd;
        
        #endregion

        #region Properties
        
        private static int _sceneCounter;

        private static int _adRepeatRate = 3;
        /// <summary>
        /// Reading this has a side effect: once three or more StartManager calls have built up, it
        /// returns true and resets the counter, so a second read returns false. For example, after
        /// the third scene start it returns true and counting restarts from zero.
        /// </summary>
        public static bool IsAdOnLoad
        {
            get
            {
                if (_sceneCounter >= _adRepeatRate)
                {
                    _sceneCounter = 0;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region PrivateMethodes

        public void StartManager(bool isStartScene)
        {
            _sceneCounter++;
            CountBrokenItems = 0;

            if (FixicsStartTutorial.CurrentPhase == FixicsStartTutorial.TutorialPhase.none)
            {
                GameRoomInit();
            }
            else
            {
                TutorialRoomInit();
            }

            // Runs after the room or tutorial setup so that Init sees the broken states just
            // chosen.
            FindObjectsOfType<RoomItem_scene>().ToList().ForEach(a => a.Init());
            RoomBoltController.SetNewPosition();
            RoomSpiderController.SetNewPosition();

            AchiveCheck.CheckAchiveForRecieved();
        }



        #region GameRoomMethodes

        private void GameRoomInit()
        {
            _items = RoomItems.Items.Where(a => a.Level == _level && a.IsActive).ToList();

            // When this flag is set, the oven record is removed from this room's list so it is
            // never broken here; Remove does nothing if the oven is not in the list.
            if (GlobalConsts.IsTutorOvenEnd)
            {
                _items.Remove(RoomItems.Items.FirstOrDefault(a => a.Item == Enums.ItemType.K_Oven));
            }

            _brokenItemCount = _items.Where(a => a.Broken).Count();

            // The key is the scene name, so each room has its own first-visit flag.
            if (PlayerPrefs.GetInt(Application.loadedLevelName, 0) == 0) //When first load
            {
                PlayerPrefs.SetInt(Application.loadedLevelName, 1);
                // Breaks enough items to reach the limit: with a limit of 3 and one item already
                // broken, i runs through 2 and 3 and breaks two more; with none broken it breaks
                // three.
                for (int i = _items.ToList().Where(a => a.Broken).Count() + 1; i <= _maxBrokentItemCount; i++)
                {
                    BrokeRandomItem();
                }
            }
            else if (_brokenItemCount < _maxBrokentItemCount && GlobalConsts.LoadWithBrokenItem)
            {
                // On later loads at most one more item breaks, and only while below the limit with
                // the LoadWithBrokenItem flag set.
                BrokeRandomItem();
            }

            // Set back to true after every game-room init.
            GlobalConsts.LoadWithBrokenItem = true;
            CountBrokenItems = 0;
        }

        private void BrokeRandomItem()
        {
            var notBrokenItems = _items.Where(a => a.Broken == false).ToList();

            // Ascending order puts the highest chance last, which the next line reads as the
            // maximum.
            notBrokenItems.Sort((a, b) => a.ChanceOfBreakage.CompareTo(b.ChanceOfBreakage));

            // Collects every intact item tied at that maximum chance.
            var notBrokenItemsMaxChance = notBrokenItems.Where(a => a.ChanceOfBreakage == notBrokenItems[notBrokenItems.Count - 1].ChanceOfBreakage).ToList();
                
            int randomID = Random.Range(0, notBrokenItemsMaxChance.Count());

            notBrokenItemsMaxChance[randomID].SetItemState(true);

            // Every other intact item gains 1, so passed-over items win sooner. For example, with
            // A=1, B=2, C=2 and C picked, A becomes 2, B becomes 3 and C breaks with its chance
            // still 2.
            notBrokenItems.Where(a => a != notBrokenItemsMaxChance[randomID]).ToList().ForEach(a => a.ChanceOfBreakage++);
        }

        public Enums.Level GetLevel()
        {
            return _level;
        }

        #endregion

        #region TutorialRoomMethodes

        private void TutorialRoomInit()
        {
            switch (FixicsStartTutorial.CurrentPhase)
            {
                // Phases other than one and two leave the room without any tutorial setup.
                case FixicsStartTutorial.TutorialPhase.one:
                    InitTutorOne();
                    break;

                case FixicsStartTutorial.TutorialPhase.two:
                    InitTutorTwo();
                    break;
            }
        }

        private void InitTutorOne()
        {
           
            _tutorialPhaseOne.ForEach(a => a.SetActive(true));
            FindObjectOfType<RoomsCameraSwype>().SetCameraSwypeState(false);

            var ovenItem = RoomItems.Items.FirstOrDefault(a => a.Item == Enums.ItemType.K_Oven);
            // The phase-one tutorial needs the oven broken, so it is broken here if it is not
            // already.
            if(!ovenItem.Broken)
                ovenItem.SetItemState(true);

            // Invoked by name after two seconds, so renaming HandShow breaks this call.
            Invoke("HandShow", 2f);
        }

        private void HandShow()
        {
            // Scales the hand to full size over half a second.
            iTween.ScaleTo(_tutorialPhaseOneHand, 
                iTween.Hash("scale", Vector3.one, "time", .5f, "easetype", iTween.EaseType.easeInOutCubic));
        }

        private void InitTutorTwo()
        {
            _tutorialPhaseTwo.ForEach(a => a.SetActive(true));
            // Both tutorial phases lock the camera swipe; RoomsCameraSwype.StartManager turns it
            // back on once the tutorial is complete.
            FindObjectOfType<RoomsCameraSwype>().SetCameraSwypeState(false);
        }

        #endregion

        public static void EndTutorial(Enums.Level level)
        {
            // Null when nobody has subscribed, in which case nothing is raised.
            if (OnTutorEnd != null)
            {
                OnTutorEnd(level);
            }
        }


        #endregion
    }
}
