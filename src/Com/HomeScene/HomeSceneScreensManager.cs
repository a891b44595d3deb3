/*
 * Runs the vertical carousel of home-scene screens. ScrollScreens hides the current screen's
 * buttons, shifts the shared static index, tweens the container so the new screen is centred and
 * reveals the new buttons; iTween completion callbacks then re-enable input and call
 * RichMediaShowStart. Every static method uses the static _instanse set in Awake, so Awake must
 * run before any scroll.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.Achives;
using Assets.Scripts.Com.Services.AnotherApps;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    public class HomeSceneScreensManager : MonoBehaviour
    {
        public const int ScrollDown = 1;
        public const int ScrollUp = -1;

        private static HomeSceneScreensManager _instanse;
        [SerializeField]
        private List<HomeSceneScreen> _screens;
        [SerializeField]
        private float _screensYOffset = 15.36f;
        private bool _isRichMediaStarted;

        /// <summary>
        /// Static, so the index keeps its value across scene loads; it starts at 1, the screen
        /// Awake places at y 0.
        /// </summary>
        private static int _currentScreenID = 1;
        private static int _currentScreen
        {
            get { return _currentScreenID; }
            set
            {
                // Clamping to 0..3 means a scroll past either end stays on the edge screen, so
                // ScrollScreens hides and then reshows the same buttons.
                _currentScreenID = Mathf.Clamp(value, 0, 3);
            }
        }

        private void Awake()
        {
            _instanse = this;

            var idx = -1;

            // idx++ is post-increment, so with the default offset 15.36 the first screen gets y
            // 15.36, the second 0, the third -15.36 and the fourth -30.72.
            _screens.ForEach(a=> a.ScreenTransform.localPosition = new Vector3(0, ScrollUp * idx++ * _screensYOffset, 0));

            AchiveGoogleManager.CheckRecivedAchive();
        }

        private void Start()
        {
            const float time = 2f;

            RichMediaShowStart(time);
        }

        public static void ScrollScreens(int offset)
        {
            HideGOInList(_instanse._screens[_currentScreen].ScreenButtons);

            _currentScreen += offset;

            ShowGOInList(_instanse._screens[_currentScreen].ScreenButtons);
            
            MoveScreensToNewPos();
        }

        /// <summary>
        /// Input is cut first (collider, animators, back-button hooks via SetState(false)) so a
        /// shrinking button cannot be pressed; any running tween is stopped before scaling to zero
        /// over 0.2 s.
        /// </summary>
        private static void HideGOInList(List<GameObject> scalingObjects)
        {
            foreach (var go in scalingObjects)
            {
                go.collider.enabled = false;
                
                go.GetComponentsInChildren<Animator>().ToList().ForEach(a => a.enabled = false);
                go.GetComponentsInChildren<HomeSceneScreensScrollButton>().ToList().ForEach(a => a.SetState(false));

                iTween.Stop(go);
                iTween.ScaleTo(go, iTween.Hash(
                    "x", 0f,
                    "y", 0f,
                    "time", 0.2f,
                    "easetype", iTween.EaseType.easeInBack));
            }
        }

        private static void ShowGOInList(List<GameObject> scalingObjects)
        {
            foreach (var go in scalingObjects)
            {
                iTween.Stop(go);
                // The 0.7 s delay equals the container move's 0.2 s delay plus its 0.5 s duration,
                // so buttons grow only after the screen arrives; ObjectEnabled restores input when
                // scaling ends.
                iTween.ScaleTo(go, iTween.Hash(
                    "x", 1f,
                    "y", 1f,
                    "time", 0.2f,
                    "easetype", iTween.EaseType.easeInBack,
                    "delay", 0.7f,
                    "oncomplete", "ObjectEnabled",
                    "oncompletetarget", _instanse.gameObject,
                    "oncompleteparams", go));
            }
        }

        private void ObjectEnabled(GameObject go)
        {
            go.collider.enabled = true;
            go.GetComponentsInChildren<HomeSceneScreensScrollButton>().ToList().ForEach(a => a.SetState(true));
            go.GetComponentsInChildren<Animator>().ToList().ForEach(a => a.enabled = true);   
        }

        private static void MoveScreensToNewPos()
        {
            // Container y is (index - 1) * offset, which cancels the Awake layout: for index 2 it
            // moves to 15.36, bringing the screen at -15.36 to 0.
            iTween.MoveTo(_instanse.gameObject, iTween.Hash(
                "y", (_currentScreen -1) * _instanse._screensYOffset,
                "time", 0.5f,
                "islocal", true,
                "easetype", iTween.EaseType.easeOutBack,
                "delay", 0.2f,
                "oncomplete", "RichMediaShowStart",
                "oncompletetarget", _instanse.gameObject,
                "oncompleteparams", 0.1f));
        }

        private void RichMediaShowStart(float delay)
        {
            // The flag allows at most one pending RichMediaShow; a call while one is queued is
            // ignored.
            if (!_isRichMediaStarted)
            {
                _isRichMediaStarted = true;
                Invoke("RichMediaShow", delay);
            }
        }
        
        private void RichMediaShow()
        {
            _isRichMediaStarted = false;

            // Rich media is shown only if screen 1 is still current when the delayed call fires.
            if (_currentScreen == 1)
            {
                CytaVanSdkBinding.Instance.AMRichMediaShow(string.Empty);
            }
        }
    }
}
