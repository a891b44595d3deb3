/*
 * Button that spends batteries to reveal a hint for one of the remaining broken parts. A press
 * needs more than two batteries, or else it opens the store popup. With enough batteries, help
 * enabled and no hint showing, it asks the game controller for a random broken part, instantiates
 * the help prefab for it and logs a statistics event. The shown hint sits in a static field shared
 * by every instance, so static callers can hide it or switch help off. Any touch or left-click in
 * Update also hides it.
 */
using Assets.Scripts.Com.Game;
using Battery.Controllers;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class HelpButton : Button
    {
        private const string HelpCounterPrefsName = "HELP_COUNTER";

        private GameController _gameController;

        private static HelpController _activeHelp;

        [SerializeField]
        private GameObject _helpPrefab;
        [SerializeField]
        private GameObject touchHelpPrefab;

        private static readonly Vector3 ScalePerTwo = new Vector3(0.6f, 0.6f, 1);
        private static readonly Vector3 ScalePerThree = new Vector3(0.4f, 0.4f, 1);
        private static readonly Vector3 ScalePerFour = new Vector3(0.3f, 0.3f, 1);

        private static bool _isHelpActive = true;
        [SerializeField]
        private GameObject _lenta;

        [SerializeField]
        private CartoonController _cartoonController;

        /// <summary>
        /// Read from the battery controller's data on every access, so it follows the current
        /// balance.
        /// </summary>
        private int _helpCounter
        {
            get { return SingletonMonoBehaviour<BatteryController>.Instance.mData.CurrentBatteryCount; }
        }

        private bool _isHelpActivated = false;

        void Start()
        {   
            _gameController = FindObjectOfType<GameController>();
            // Copies the inspector prefab into the public static field, so code without a
            // reference to this button can reach it.
            _touchHelpPrefab = touchHelpPrefab;
            // A scene left while a part was held out kept help off; a new scene holds no part.
            _isHelpActive = true;
            UpdateLabel(false);
        }

        public static GameObject _touchHelpPrefab;

        AbstractBrokenPart _cachedBrokenPart;

        protected override void ButtonAction()
        {
            if (_isHelpActivated == false)
            {
                if (_helpCounter > 2)
                {
                    if (_isHelpActive && _activeHelp == null)
                    {
                        AbstractBrokenPart brokenPart = _gameController.GetRandomBrokenPart();
                        if (brokenPart != null)
                        {
                            // Only a part different from the last hinted one is charged, so a
                            // repeated random pick of the same part costs nothing.
                            if (brokenPart != _cachedBrokenPart)
                            {
                                _cachedBrokenPart = brokenPart;
                                UpdateLabel(true);
                            }

                            GameObject helpController = Instantiate(_helpPrefab) as GameObject;

                            _activeHelp = helpController.GetComponent<HelpController>();
                            _activeHelp.HelpShow(brokenPart);

                            //Stats: HelpUsed
                            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevelPlayCartoonPlay, new Dictionary<string, string>()
                                                                              {
                                                                                {StatisticEvents.GetStatisticParamKey(GameController.StatisticEventParam), "HelpUsed"}
                                                                              });
                        }
                    }
                }
                else
                {
                    PopupManager.ShowPopup(Popup.Store);
                }
            }
        }

        public static void HideActiveHelp()
        {
            if (_activeHelp != null)
            {
                _activeHelp.HelpHide();
            }
        }

        public static void SetHelpEnable(bool enabled)
        {
            _isHelpActive = enabled;
        }

        private void Update()
        {
            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
            {
                if (_activeHelp != null)
                {
                    _activeHelp.HelpHide();
                }
            }
        }

        public void UpdateLabel(bool isMinusOneTip)
        {
            if (isMinusOneTip)
            {
                // Passes -3 to the battery controller, with the tagged battery path end and this
                // button's position as the two points. The check in ButtonAction only requires
                // more than two, so a count of exactly 3 still gets through.
                SingletonMonoBehaviour<BatteryController>.Instance.AddBattery(-3, GameObject.FindGameObjectWithTag("BatteryEndofPath").transform.position, transform.position);
            }
        }
    }
}
