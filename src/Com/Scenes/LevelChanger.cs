/*
 * Drives scene changes with an optional door transition and an optional full-screen ad. Awake
 * publishes the instance through Instance. Start plays the door-opening animation when the
 * previous change asked for doors, and raises doorsOpened after the delay. StartLoadLevel runs
 * once per instance: it raises doorsClose, records the door choice in GlobalConsts for the next
 * scene's Start, closes the doors and waits. It then loads either directly or once the ad is
 * closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.GUI;
using Assets.Scripts.Com.Services.InApp;
using UnityEngine;

namespace Assets.Scripts.Com.Scenes
{
    public class LevelChanger : MonoBehaviour
    {
        #region Properties

        public static event Action doorsOpened;

        public static event Action doorsClose;

        /// <summary>
        /// After this call, returning from pause loads the cached level through OnApplicationPause.
        /// This throws if no LevelChanger has run Awake yet.
        /// </summary>
        public static void SetCloseAdOnAppPause()
        {
            Instance._isAllowSceneActicationOnAppPause = true;
        }
        #endregion

        #region Constants

        private const string GUICameraTag = "GUICamera";

        #endregion

        #region Fields

        public static LevelChanger Instance;

        private bool _isAllowSceneActicationOnAppPause;

        [SerializeField] private List<LevelChanger_buttonData> _buttons;

        [SerializeField] private float _withDoorsLoadDelay = 0.5f;

        private AsyncOperation _asyncOperation;

        private bool _isLoaded;

        /// <summary>
        /// Static so that AllowSceneActivation, which takes no arguments as an event handler, knows
        /// which level to load.
        /// </summary>
        private static string _cachedLevelName;

        #endregion

        #region MonoBehaviour

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            var incomeDelay = 0f;
            if (GlobalConsts.LoadWithDoors)
            {
                SingletonMonoBehaviour<LevelLoadEffectManager>.Instance.SetAnimatorState(true);
                incomeDelay = _withDoorsLoadDelay;
            }
            StartCoroutine(EndDoorsAnimation(incomeDelay));
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus && _isAllowSceneActicationOnAppPause)
            {
                AllowSceneActivation();
            }
        }
        #endregion

        #region Methods

        #region Coroutines

        private IEnumerator EndDoorsAnimation(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (doorsOpened != null)
            {
                doorsOpened();
            }
        }

        #endregion

        #region Loading towards scene

        public void LoadLevelButton(LevelChanger_button button)
        {
            // Disabling every button's collider first blocks further clicks. First throws
            // InvalidOperationException if the button is missing from _buttons, by which point the
            // colliders are already off.
            foreach (var a in _buttons)
            {
                a.ButtonScript.collider.enabled = false;
            }

            var currentButton = _buttons.First(a => a.ButtonScript == button);

            StartLoadLevel(currentButton.LoadLevel, currentButton.LoadWithDoors, currentButton.IsAdOnLoad);
        }

        public void StartLoadLevel(Enums.Level level, bool withDoors, bool loadWithAd)
        {
            if (_isLoaded)
            {
                return;
            }
            // Set before any delay, so repeated calls during the door animation or the ad are
            // ignored.
            _isLoaded = true;
            if (doorsClose != null)
            {
                doorsClose();
            }

            var delay = 0f;
            GlobalConsts.LoadWithDoors = withDoors;
            if (withDoors)
            {
                delay = _withDoorsLoadDelay;
                SingletonMonoBehaviour<LevelLoadEffectManager>.Instance.SetAnimatorState(false);
            }


            StartCoroutine(LoadLevel(Levels.GetLevelName(level),delay, loadWithAd));
        }

        private IEnumerator LoadLevel(string levelName, float delay, bool loadWithAd)
        {
            _cachedLevelName = levelName;
            yield return new WaitForSeconds(delay);
            // Loads at once when no ad was requested or ads are inactive, and also below when the
            // ad fails to show.
            if (!loadWithAd || !InAppDictionary.IsAdActive())
            {
                AllowSceneActivation();
                yield break;
            }

            if (!AdvertismentController.ShowFullScreenAd())
            {
                AllowSceneActivation();
                yield break;
            }

            // On the ad path, audio is muted and loading waits until OnFullScreenAdClosed fires.
            AudioListener.volume = 0f;
            AdvertismentController.OnFullScreenAdClosed += AllowSceneActivation;
        }

        private void AllowSceneActivation()
        {
            // Unsubscribing first means a later ad close cannot trigger a second load.
            AdvertismentController.OnFullScreenAdClosed -= AllowSceneActivation;
            Application.LoadLevel(_cachedLevelName);
            return;
        }

        #endregion

        #endregion
    }

    [Serializable]
    public class LevelChanger_buttonData
    {
        public LevelChanger_button ButtonScript;
        public Enums.Level LoadLevel;
        public bool IsAdOnLoad;
        public bool IsRoomButton;
        public bool LoadWithDoors = true;
    }

}
