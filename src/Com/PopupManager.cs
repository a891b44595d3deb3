/*
 * Keeps at most one popup window open at a time and draws a shared backdrop behind it. ShowPopup
 * looks up the prefab path for a Popup value in PopupDictionary, instantiates the prefab under the
 * manager, shows it and the backdrop, then raises OnPopupShow. HidePopup asks the window to play
 * its hide, and only when the window reports completion does ComleteHidePopup fade the backdrop,
 * raise OnPopupHide and destroy the window. OnAwake must have run before any popup is shown,
 * because it creates the camera prefab that holds the backdrop.
 */
using System;
using Assets.Scripts.Com.Popups;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class PopupManager : SingletonMonoBehaviour<PopupManager>
    {
        public static event Action<Popup> OnPopupShow;
        public static event Action<Popup> OnPopupHide;

        private const string PopupsCameraResourcesPath = "GUI/Popups/PopupsCamera";

        private static PopupDummy _popupBackDummy;

        /// <summary>
        /// The one open window. It is never set back to null here, so IsPopupOpened turns false
        /// once the destroyed window compares equal to null under Unity's null check.
        /// </summary>
        private static PopupBaseWindow _activePopup;

        public static bool IsPopupOpened
        {
            get { return _activePopup != null; }
        }

        /// <summary>
        /// A scene load drops the popup at once: the backdrop hides without a fade and OnPopupHide
        /// is not raised.
        /// </summary>
        private void OnLevelWasLoaded(int levelId)
        {
            if (_activePopup != null)
            {
                _popupBackDummy.Hide();
                Destroy(_activePopup.gameObject);
            }
        }

        protected override void OnAwake()
        {
            var popupsCamera = Instantiate(Resources.Load(PopupsCameraResourcesPath)) as GameObject;
            popupsCamera.transform.parent = transform;
            popupsCamera.transform.localPosition = new Vector3(0f, 0f, -200f);

            _popupBackDummy = popupsCamera.GetComponentInChildren<PopupDummy>();
        }

        public static void ShowPopup(Popup popupType)
        {
            // A second request while a window is open is ignored, not queued.
            if (_activePopup != null)
            {
                return;
            }

            var resourcesPath = PopupDictionary.GetPopupData(popupType).ResourcesPath;
            var popupResource = Resources.Load(resourcesPath);

            // If no prefab is found at the path, nothing is shown and no event fires.
            if (popupResource != null)
            {
                var popup = Instantiate(popupResource) as GameObject;

                popup.transform.parent = Instance.transform;
                popup.transform.localPosition = new Vector3(0f, 0f, -70f);

                _activePopup = popup.GetComponent<PopupBaseWindow>();
                _activePopup.Show(popupType);
                _popupBackDummy.Show();

                if (OnPopupShow != null)
                {
                    OnPopupShow(popupType);
                }
            }
        }

        public static void HidePopup()
        {
            if (_activePopup != null)
            {
                _activePopup.Hide(ComleteHidePopup);
            }
        }

        /// <summary>
        /// Runs as the window's hide-finished callback, so the backdrop fade and the event follow
        /// the window's own hide animation. PopupType is read from the window before it is
        /// destroyed.
        /// </summary>
        private static void ComleteHidePopup()
        {
            _popupBackDummy.Hide(0.2f);

            if (OnPopupHide != null)
            {
                OnPopupHide(_activePopup.PopupType);
            }

            Destroy(_activePopup.gameObject);
        }
    }
}
