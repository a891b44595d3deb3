/*
 * Shows and hides the level-selection window through coroutines, reached by buttons via the static
 * Instance set in Awake. Showing activates the scroll area, sets IsShowed, stops camera swiping,
 * enables the shadow colliders and fades the shadows in over 0.2 seconds, enabling the close
 * collider only after that delay. Hiding works in reverse, restores swiping, clears IsShowed and
 * deactivates the area after the fade, then raises OnChooseRoomClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class ChooseRoomManager : MonoBehaviour
    {
        #region public fields

        /// <summary>
        /// Holds the most recently awakened manager and stays null until some manager's Awake runs.
        /// </summary>
        public static ChooseRoomManager Instance = null;

        public static event Action OnChooseRoomClose;

        public static bool IsShowed;

        #endregion

        #region serialized fields

        [SerializeField]
        private List<tk2dSprite> _shadows;
        [SerializeField]
        private ChooseRoomScroll _scrollableArea;
        [SerializeField]
        private GameObject _scrollableAreaGO;
        [SerializeField]
        private List<GameObject> _levelPreview;
        [SerializeField]
        private Collider _closeBtnCollider;

        #endregion

        #region private fields

        private RoomsCameraSwype _cameraController;
        /// <summary>
        /// Shadows fade between fully transparent black and black at 0.8 alpha.
        /// </summary>
        private readonly Color _showColor = new Color(0f, 0f, 0f, 0.8f);
        private readonly Color _hideColor = new Color(0f, 0f, 0f, 0f);

        #endregion

        #region unity functions

        private void Awake()
        {
            Instance = this;
            _cameraController = FindObjectOfType<RoomsCameraSwype>();
        }

        #endregion

        #region public functions 

        public void ShowWindow()
        {
            StartCoroutine(Show());
        }

        private IEnumerator Show()
        {
            _scrollableAreaGO.SetActive(true);
            _scrollableArea.ShowElements();
            IsShowed = true;

            _cameraController.SetCameraSwypeState(false);
            _shadows.ForEach(a => a.collider.enabled = true);

            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, .2f, _hideColor, _showColor, 0f));
            SceneSoundManager.SoundPlay("WindowShowHide");

            yield return new WaitForSeconds(.2f);
            // The close button only starts taking input once the 0.2 second fade-in has finished.
            _closeBtnCollider.enabled = true;
        }

        public void HideWindow()
        {
            StartCoroutine(Hide());
        }

        private IEnumerator Hide()
        {
            SceneSoundManager.SoundPlay("WindowShowHide");
            // The close collider is switched off first, so that button cannot start a second hide
            // during the fade-out.
            _closeBtnCollider.enabled = false;

            _scrollableArea.HideElements();

            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, .2f, _showColor, _hideColor, 0f));

            yield return new WaitForSeconds(.2f);

            // Swiping, the shadow colliders, IsShowed and the scroll area are only reset once the
            // 0.2 second fade-out has run.
            _cameraController.SetCameraSwypeState(true);
            _shadows.ForEach(a => a.collider.enabled = false);

            IsShowed = false;
            _scrollableAreaGO.SetActive(false);

            // The event is null when nothing is subscribed, so it is checked before being raised.
            if (OnChooseRoomClose != null)
            {
                OnChooseRoomClose();
            }
        }

        #endregion
    }
}
