/*
 * Drives the room-choice carousel on top of SoftClosingScroll. While a drag is in progress, each
 * preview shrinks with its horizontal distance from the centre. When scrolling stops, the preview
 * near x = 0 becomes the only clickable one, goes to full size, and its index is sent to the page
 * indicator. ShowElements and HideElements tween the previews in and out and switch the
 * end-of-scroll handling on or off. Scroll start and end are broadcast through OnScroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class ChooseRoomScroll : SoftClosingScroll
    {
        /// <summary>
        /// Scale bounds for previews; previews away from the centre rest at the minimum.
        /// </summary>
        private const float ChooseRoomPreviewMinScale = 0.8f;
        private const float ChooseRoomPreviewMaxScale = 1f;
        
        [SerializeField] private List<Transform> _levelPreviews = new List<Transform>();
        [SerializeField] private ChooseRoomScrollPageController _pageController;
        [SerializeField] private List<ChooseRoomButton> _buttons = new List<ChooseRoomButton>();

        /// <summary>
        /// Raised with true when a scroll starts and false when it ends.
        /// </summary>
        public static event Action<bool> OnScroll;

        protected override void OnStartScroll()
        {
            if (OnScroll != null)
            {
                OnScroll(true);
            }
        }

        protected override void OnEndScroll()
        {
            if (OnScroll != null)
            {
                OnScroll(false);
            }

            // Skipped while the carousel is hidden, so colliders stay off after HideElements.
            if (IsScrollActive)
            {
                _levelPreviews.ForEach(a => a.collider.enabled = false);
                // The centred preview is the one within 0.1 units of x = 0. It alone gets a
                // collider, and its list index selects the page, so previews and pages must share
                // one order.
                var previewDefault = _levelPreviews.FirstOrDefault(a => Mathf.Abs(a.position.x) < 0.1f);
                previewDefault.collider.enabled = true;
                previewDefault.localScale = new Vector3(1f, 1f, previewDefault.localScale.z);
                _pageController.RefreshPageState(_levelPreviews.FindIndex(a => Mathf.Abs(a.position.x) < 0.1f));
            }
        }

        protected override void OnUpdate()
        {
            foreach (var preview in _levelPreviews)
            {
                // Only previews within 9 units of the centre, and only during a drag, are rescaled
                // to 1 - 0.02 * |x|, clamped to [0.8, 1]. For example, x = 5 gives 0.9 and x = 9
                // gives 0.82.
                if (Mathf.Abs(preview.position.x) < 9f && _isScrolling)
                {
                    var previewScale = Mathf.Clamp((-0.02f * Mathf.Abs(preview.position.x) + 1), ChooseRoomPreviewMinScale,
                        ChooseRoomPreviewMaxScale);
                    preview.localScale = new Vector3(previewScale, previewScale, preview.localScale.z);
                }
            }
        }

        /// <summary>
        /// Finds the current level among the buttons and scrolls to it. The same index picks the
        /// preview and the page, so button order must match preview order. Previews start at zero
        /// scale and tween over 0.2 s to 1 for the current one and 0.8 for the rest.
        /// </summary>
        public void ShowElements()
        {
            IsScrollActive = true;
            var pos = _buttons.FindIndex(a => a.GetLevel() == Levels.GetCurrentLevel());
            MoveToPos(pos);
            _pageController.RefreshPageState(pos);
            _levelPreviews.ForEach(a => a.localScale = Vector3.zero);
            _pageController.gameObject.SetActive(true);
            _levelPreviews[pos].collider.enabled = true;
            for (var i = 0; i < _levelPreviews.Count; i++)
            {
                var scale = i == pos ? 1f : ChooseRoomPreviewMinScale;
                LeanTween.scale(_levelPreviews[i].gameObject,new Vector3(scale,scale,1f),.2f);
            }
        }

        /// <summary>
        /// Turns every collider off at once, so nothing can be clicked while the previews tween to
        /// zero over 0.2 s.
        /// </summary>
        public void HideElements()
        {
            IsScrollActive = false;
            _levelPreviews.ForEach(a => a.collider.enabled = false);
            _pageController.gameObject.SetActive(false);
            foreach (var preview in _levelPreviews)
            {
                LeanTween.scale(preview.gameObject,new Vector3(0,0,1),.2f);
            }
        }
    }
}
