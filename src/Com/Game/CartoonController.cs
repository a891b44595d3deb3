/*
 * Slides either a video panel or a store panel into view over a dimmed, click-blocking background,
 * and back out again. ShowCartoon and ShowStore share the _isShow flag and _cuttentPlane, so only
 * one panel opens at a time, and CloseCartoon uses _cuttentPlane to pick EndCartoon or EndStore as
 * its finish step. Timed steps run through Invoke by method name once the iTween slide ends, so
 * renaming those private methods stops them from running. The store side also raises the static
 * openStore and closeStore events and routes the Android back button to CloseCartoon.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Cartoon;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.PlatformController;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class CartoonController : MonoBehaviour
    {
        private const string StartPath = "/StreamingAssets/";

        /// <summary>
        /// The panel opened most recently; CloseCartoon slides it out and chooses its finish step
        /// from it.
        /// </summary>
        private GameObject _cuttentPlane;

        [SerializeField]
        private GameObject _videoPlane;

        [SerializeField]
        private Collider _closeCollider;

        [SerializeField]
        private Collider _blockCollider;

        [SerializeField]
        private List<tk2dSprite> _shadows;

        [SerializeField]
        private Color _shadowsShowColor;

        [SerializeField]
        private Color _shadowsHideColor;

        [SerializeField]
        private GameObject _storePlane;

        /// <summary>
        /// True from the start of a show until the matching End step runs.
        /// </summary>
        private bool _isShow = false;
        private bool _isLoadRoom = false;

        /// <summary>
        /// Slide duration in seconds; each opening slide also waits an extra 0.5 s first.
        /// </summary>
        [SerializeField]
        private float _videoComeInTime = 1f;

        public static event Action openStore;
        public static event Action closeStore;

        private void Start()
        {
            // At start, input is not blocked and the shadows sit at the hidden colour.
            _blockCollider.collider.enabled = false;

            _shadows.ForEach(a =>
            {
                a.color = _shadowsHideColor;
            });
        }

        public void ShowCartoon(int cartoonID)
        {
            // The camera size is set on every call, before the _isShow check.
            GamePlatformController.SetCameraOrthoSize(false);

            if(!_isShow)
            {
                _isShow = true;
                _blockCollider.collider.enabled = true;
                _closeCollider.collider.enabled = false;
                // The panel is placed 30 units up, then slides to y = 0 after a 0.5 s delay with
                // an overshooting ease.
                _videoPlane.transform.localPosition = new Vector3(0, 30, 0);

                StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.5f, _shadowsHideColor, _shadowsShowColor));

                _cuttentPlane = _videoPlane;

                iTween.MoveTo(_videoPlane, iTween.Hash("y", 0f, "time", _videoComeInTime, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));

                // With the default 1 s slide, the close collider turns on at 1.5 s, after the
                // panel has landed, so the panel cannot be closed mid-slide.
                Invoke("StartCartoon", _videoComeInTime + 0.5f);
            }
        }

        private void StartCartoon()
        {
            _closeCollider.collider.enabled = true;
        }

        private void CheckCloseCartoon()
        {
            if(_isShow)
            {
                // Setting _isLoadRoom after CloseCartoon still works because EndCartoon runs later
                // through Invoke.
                CloseCartoon();
                _isLoadRoom = true;
            }
        }

        public void CloseCartoon()
        {
            if(_cuttentPlane == _videoPlane)
            {
                // The finish step waits for the slide-out, for example 1 s with the default time.
                Invoke("EndCartoon", _videoComeInTime);
            }
            else
            {
                Invoke("EndStore", _videoComeInTime);
            }
            
            _closeCollider.collider.enabled = false;
            // Slides the current panel down to y = -15.36 with an ease-in-back curve, over the
            // same time the Invoke above waits.
            iTween.MoveTo(_cuttentPlane, iTween.Hash("y", -15.36f, "time", _videoComeInTime, "easetype", iTween.EaseType.easeInBack));
        }

        private void EndCartoon()
        {
            // The shadows fade back over 0.5 s while input is unblocked at once.
            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.5f, _shadowsShowColor, _shadowsHideColor));

            _blockCollider.collider.enabled = false;
            _isShow = false;

            // When _isLoadRoom is set, the room loads through BackButton after the close finishes;
            // the flag is not reset here.
            if(_isLoadRoom)
            {
                BackButton.LoadRoom();
            }
        }

        public void ShowStore()
        {
            if (openStore != null)
            {
                openStore();
            }

            // openStore fires and the back button is rerouted before the _isShow check, so both
            // happen even when this call slides nothing in.
            AndroidBackButton.onBackButtonClick -= CloseCartoon;
            AndroidBackButton.onBackButtonClick += CloseCartoon;

            // The store passes true, where ShowCartoon passes false, for the camera size.
            GamePlatformController.SetCameraOrthoSize(true);

            // As in ShowCartoon, a second call while a panel is open does not restart the slide.
            if (!_isShow)
            {
                _isShow = true;
                _blockCollider.collider.enabled = true;
                _closeCollider.collider.enabled = false;
                _storePlane.transform.localPosition = new Vector3(0, 30, 0);

                StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.5f, _shadowsHideColor, _shadowsShowColor));

                _cuttentPlane = _storePlane;

                iTween.MoveTo(_storePlane, iTween.Hash("y", 0f, "time", _videoComeInTime, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));

                Invoke("StartStore", _videoComeInTime + 0.5f);
            }
        }

        private void StartStore()
        {
            _closeCollider.collider.enabled = true;
        }

        private void EndStore()
        {
            // Pairs with the subscription in ShowStore, which keeps a single handler.
            AndroidBackButton.onBackButtonClick -= CloseCartoon;

            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.5f, _shadowsShowColor, _shadowsHideColor));

            _blockCollider.collider.enabled = false;
            _isShow = false;

            // closeStore is raised last, after _isShow is cleared, so a listener can open a panel
            // again at once.
            if (closeStore != null)
            {
                closeStore();
            }
        }
    }
}
