/*
 * Runs one repair level: Awake counts the load, logs the level start, loads a background for the
 * item's room, spawns the broken item and starts phase one. Broken parts register through
 * AddGameBrokenPart, report fixes through PartRepaired, and each emptied phase list moves play on
 * after a delay. Phase two takes every composite part, and phase three takes the shading
 * composites and composites that need an instrument, so a part can be in more than one phase. On
 * completion it logs, hides the buttons, plays the end animation, updates achievement counters and
 * shows the reward object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Assets.Scripts.Com.Enums;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.Scenes;
using UnityEngine;
using Assets.Scripts.Com.Achives;

namespace Assets.Scripts.Com.Game
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Static, so it survives scene reloads; Awake raises it by one on every level load.
        /// </summary>
        private static int _sceneCounter = 0;

        private static int _adRepeatRate = 2;
		
		/// <summary>
		/// Reading this resets the counter when it returns true, so with a rate of 2 the first load
		/// reads false (counter 1) and the second reads true (counter 2, reset to 0).
		/// </summary>
		public static bool IsAdOnLoad
		{
			get
			{
				if (_sceneCounter == _adRepeatRate)
				{
					_sceneCounter = 0;
					return true;
				}
				return false;
			}
		}
		
        [SerializeField]
        private bool _isForcedItem;
        [SerializeField]
        private ItemType _forcedItem;
        [SerializeField]
        private InstrumentController _instrumentController;
        [SerializeField]
        private TrashBasket_controller _trashBasket;
        [SerializeField]
        private GameObject _tydyschPrefab;
        [SerializeField]
        private CartoonGameButton _cartoonButton;
        [SerializeField]
        private GameObject _blockPomogator;
        [SerializeField]
        private Transform GameBGParent;

        /// <summary>
        /// Holds every registered part; the phase lists are filtered copies, so removing a repaired
        /// part from a phase list leaves it here for later phases to select again.
        /// </summary>
        private List<AbstractBrokenPart> _gameBrokenParts=new  List<AbstractBrokenPart>();
        private List<AbstractBrokenPart> _phaseOneParts = new List<AbstractBrokenPart>();
        private List<AbstractBrokenPart> _phaseTwoParts = new List<AbstractBrokenPart>();
        private List<AbstractBrokenPart> _phaseThreeParts = new List<AbstractBrokenPart>();

        private ItemType _item;
        private RoomItem _itemObj;
        private GameObject _itemGO;
        /// <summary>
        /// PartRepaired, GetRandomBrokenPart and GetShadingPartsCount all branch on this, and only
        /// InitPhaseTwo and InitPhaseThree change it.
        /// </summary>
        private GamePhase _currentGamePhase;
        [SerializeField]
        private List<Button> _onEndSceneButtonsHide = new List<Button>();

        /// <summary>
        /// Static and overwritten on every Awake, so it always holds the values of the most
        /// recently loaded level.
        /// </summary>
        public static StatisticEvents.StatisticEventParams StatisticEventParam;
        
        void Awake()
        {
			_sceneCounter++;

            GlobalConsts.LoadWithBrokenItem = false;
            // The item to repair is chosen before this scene loads and read from global state
            // here.
            _item = GlobalConsts.ItemForGameLevel;
            _itemObj = RoomItems.FindItemViaEnum(_item);
            StatisticEventParam = _itemObj.StatisticEventParam;

            //log
            var param = new Dictionary<string, string> { { StatisticEvents.GetStatisticParamKey(StatisticEventParam), "LevelStart"} };
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevel,
                                              param);

            // Only the bath, cabinet and laboratory rooms have their own background; every other
            // level falls back to the common one.
            switch (_itemObj.Level)
            {
                case Level.BathRoom:
                    GameBGDictionary.LoadBG(GameBGType.bath, GameBGParent);
                    break;
                case Level.CabinetRoom:
                    GameBGDictionary.LoadBG(GameBGType.cabinet, GameBGParent);
                    break;
                case Level.LaboratoryRoom:
                    GameBGDictionary.LoadBG(GameBGType.laboratory, GameBGParent);
                    break;
                default:
                    GameBGDictionary.LoadBG(GameBGType.common, GameBGParent);
                    break;
            }

            // InitializeItem must run first, because it fills _phaseOneParts before the instrument
            // controller receives that list.
            InitializeItem();
            _instrumentController.InitializePhaseOne(_phaseOneParts);
            _cartoonButton.SetCartoon(_itemObj.CartoonID);
        }

        /// <summary>
        /// Cleared by ExtractPartEvent while a part is held out and set again by RemovePartEvent.
        /// </summary>
        public bool CommonDragEnable = true;

        void InitializeItem()
        {
            // Loads the item prefab by its resource path and parents it under this controller,
            // with scale reset to one so it matches the parent's scale.
            _itemGO = Instantiate(Resources.Load(_itemObj.ResourcesPath)) as GameObject;
            _itemGO.transform.parent = this.transform;
            _itemGO.transform.localScale = Vector3.one;
            // Only parts added to _gameBrokenParts by the time this returns get the controller
            // reference, a type and a phase-one check in the next steps.
            _itemGO.GetComponent<BrokenItem_GameInitializer>().Initialize(this);

            //Adding GameController ref. into broken parts
            _gameBrokenParts.ForEach(a => a.SetGameController(this));

            //Initializing BrokenParts
            _gameBrokenParts.ForEach(a=>a.InitPartType());

            //Taking phase one parts
            _phaseOneParts = _gameBrokenParts
                .Where(a => a.GetPartType() == BrokenPartType.ShadingPart
                        || a.GetPartType() == BrokenPartType.SimpleShowHidePart
                        || a.GetPartType() == BrokenPartType.ShadingCompositPart
                        || (a.GetPartType() == BrokenPartType.CompositePart && a.GetInstrument() != Instruments.none))
                .ToList();
            // With nothing to do in phase one, play jumps to phase two after one second.
            if(_phaseOneParts.Count==0)
                Invoke("InitPhaseTwo", 1f);
        }

        public void AddGameBrokenPart(AbstractBrokenPart part)
        {
            _gameBrokenParts.Add(part);
        }

        public void InstrumentAction(AbstractBrokenPart part)
        {
            _instrumentController.MinusOneInstrument(part.GetInstrument());
        }

        /// <summary>
        /// Phase moves are scheduled through Invoke by method name, so renaming InitPhaseTwo,
        /// InitPhaseThree or InitGameComplite silently stops the level from advancing.
        /// </summary>
        public void PartRepaired(AbstractBrokenPart part)
        {
            switch (_currentGamePhase)
            {
                case GamePhase.one:
                    _phaseOneParts.Remove(part);
                    if (_phaseOneParts.Count == 0)
                        Invoke("InitPhaseTwo", 1.5f);
                    break;
                case GamePhase.two:
                    _phaseTwoParts.Remove(part);
                    if (_phaseTwoParts.Count==0)
                        Invoke("InitPhaseThree", 1.5f);
                    break;
                case GamePhase.three:
                    _phaseThreeParts.Remove(part);
                    if (_phaseThreeParts.Count == 0)
                        Invoke("InitGameComplite", 1f);
                    break;
            }
        }

        private void InitPhaseTwo()
        {
            _currentGamePhase = GamePhase.two;
            _phaseTwoParts = _gameBrokenParts
                .Where(a => a.GetPartType() == BrokenPartType.CompositePart)
                .ToList();
            // If no composite parts exist, phase three starts at once without the delay.
            if (_phaseTwoParts.Count > 0)
            {
                _instrumentController.InitializePhaseTwo(_phaseTwoParts);
                _phaseTwoParts.ForEach(a => (a as BrokenPart_Сomposite).SetStateTwo());
            }
            else InitPhaseThree();
        }

        private void InitPhaseThree()
        {
            _currentGamePhase = GamePhase.three;
            _phaseThreeParts = _gameBrokenParts
                .Where(a => a.GetPartType() == BrokenPartType.ShadingCompositPart
                            || (a.GetPartType()==BrokenPartType.CompositePart && a.GetInstrument() != Instruments.none))
                            .ToList();
            if (_phaseThreeParts.Count > 0)
            {
                // Colliders are switched back on so parts handled in an earlier phase can be
                // touched again.
                _phaseThreeParts.ForEach(a => a.collider.enabled = true);
                _instrumentController.InitializePhaseThree(_phaseThreeParts);
            }
            else InitGameComplite();
        }

        private void InitGameComplite()
        {
            //log
            var param = new Dictionary<string, string> { { StatisticEvents.GetStatisticParamKey(_itemObj.StatisticEventParam), "LevelComplete" } };
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevel,
                                              param);

            // Colliders go off before the shrink tween, so the buttons can't be pressed while they
            // vanish.
            foreach (var button in _onEndSceneButtonsHide)
            {
                button.collider.enabled = false;
                iTween.ScaleTo(button.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .5f, "easetype", iTween.EaseType.easeInBack));
            }
			
			// Both moves take 0.5 seconds, the same as the Invoke delay below, so the end
			// animation starts once the item has reached x 0.
			iTween.MoveTo(_blockPomogator, iTween.Hash("x", -5f, "time", .5f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(_itemGO, iTween.Hash("x", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
            Invoke("StartEndItemAnimation", .5f);
        }

        void StartEndItemAnimation()
        {
			// Finishing a level while the tutorial is in phase one moves it to phase two; any
			// other tutorial phase stays as it is.
			if(FixicsStartTutorial.CurrentPhase == FixicsStartTutorial.TutorialPhase.one)
			{
				FixicsStartTutorial.CurrentPhase = FixicsStartTutorial.TutorialPhase.two;
			}
			
            var endGameItemAnimation = FindObjectOfType<EndGameItemAnimation>();
            SceneSoundManager.SoundPlay("BrokenItemEnd");
            float time = 0;
            // The animation's returned length delays the reward; without the component the delay
            // is zero and the reward shows at once.
            if (endGameItemAnimation != null)
                time = endGameItemAnimation.Animation();
            else Debug.LogWarning("Missing EndGameItemAnimation script on Item");

            AdvertismentController.HideBanners();
            
            AchiveCheker();

            Invoke("TydyschShow", time);
        }

        void AchiveCheker()
        {
            // Sets the item's chance of breakage to zero and adds one to its achievement, the
            // repaired total and the laboratory unlock count.
            _itemObj.SetItemState(false);
            _itemObj.ChanceOfBreakage = 0;
            AchiveDirectory.AchivePlusOne(_itemObj.Achive);
            AchiveDirectory.ReparedItemPlusOne();
            GlobalConsts.CountRepairedToUnlockLaboratory++;
        }

        void TydyschShow()
        {
            SceneSoundManager.SoundStop("BrokenItemEnd");
            SceneSoundManager.SoundPlay("Achive_Recieved_Music");
            _tydyschPrefab.SetActive(true);     
            SceneSoundManager.SoundPlayRandom("Tydysch_Recieved");            
        }

        /// <summary>
        /// Opens the trash basket, turns off help and blocks dragging of every other instrument
        /// while one part is held.
        /// </summary>
        public void ExtractPartEvent(AbstractDragItem dragItem)
        {
            CommonDragEnable = false;
            _trashBasket.SetState(true);
            HelpButton.SetHelpEnable(false);
            DragItemsSetDragAvalibale(dragItem, false);
        }

        /// <summary>
        /// Undoes every step of ExtractPartEvent.
        /// </summary>
        public void RemovePartEvent(AbstractDragItem dragItem)
        {
            CommonDragEnable = true;
            _trashBasket.SetState(false);
            HelpButton.SetHelpEnable(true);
            DragItemsSetDragAvalibale(dragItem, true);
        }

        /// <summary>
        /// Not random: it returns the first part left in the current phase, or null when that phase
        /// is empty.
        /// </summary>
        public AbstractBrokenPart GetRandomBrokenPart()
        {
            switch (_currentGamePhase)
            {
                case GamePhase.one:
                    if (_phaseOneParts.Count > 0)
                        return _phaseOneParts[0];
                    break;
                case GamePhase.two:
                    if (_phaseTwoParts.Count > 0)
                        return _phaseTwoParts[0];
                    break;
                case GamePhase.three:
                    if (_phaseThreeParts.Count > 0)
                        return _phaseThreeParts[0];
                    break;
            }      
            return null;
        }

        void DragItemsSetDragAvalibale(AbstractDragItem dragItem, bool enabled)
        {
            // Only drag items that also carry an AbstractInstrument are changed, and the item
            // being dragged is left alone.
            FindObjectsOfType<AbstractDragItem>()
                .Where(a => a != dragItem && a.GetComponent<AbstractInstrument>() != null)
                .ToList()
                .ForEach(a => a.SetDragEnablePublic(enabled));
        }

        public GamePhase GetCurrentGamePhase()
        {
            return _currentGamePhase;
        }

        /// <summary>
        /// Counts the parts left in phase one or three that need the given instrument; phase two
        /// always yields zero.
        /// </summary>
        public int GetShadingPartsCount(Instruments instrument)
        {
            switch (_currentGamePhase)
            {
                case GamePhase.one:
                    return _phaseOneParts.Where(a => a.GetInstrument() == instrument).Count();
                case GamePhase.three:
                    return _phaseThreeParts.Where(a => a.GetInstrument() == instrument).Count();
                default: return 0;
            }
        }

        public void SetNewPos(Vector2 pos)
        {
            Vector3 getVector;

            // The move factor depends on the device type.
            if(PlatformController.GamePlatformController.IsIPhone())
                getVector= PlatformController.GamePlatformController.IPhoneMoveKoef;
            else getVector = PlatformController.GamePlatformController.IPadMoveKoef;

            // Example: pos (7.68, 3.84) with a factor of (1, 1) gives x 0.5 and y 0.5, and z keeps
            // its current value.
            this.transform.position =new Vector3(getVector.x * pos.x / 15.36f, 
                                                getVector.y * pos.y / 7.68f, 
                                                this.transform.position.z);
        }
    }
}
