/*
 * Toggles a stand lamp by crossfading two sprite sets over 0.3 s while the base animator plays;
 * taps are ignored until AnimEnd clears the busy flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.CabinetRoom
{
    public class CabinetStandLamp : InteractiveObject
    {
        [SerializeField] private List<tk2dSprite> _offSprites;
        [SerializeField] private List<tk2dSprite> _onSprites;

        private bool _isSwitchOn;
        private bool _isAnimeted;
        private float _currentAlpha;

        protected override void StartAnim()
        {
            if (!_isAnimeted)
            {
                _isSwitchOn = !_isSwitchOn;
                _isAnimeted = true;
                AnimatorPlay();

                iTween.ValueTo(gameObject, iTween.Hash("from", _currentAlpha, "to", _isSwitchOn ? 1f : 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "UpdateColor"));
            }
        }

        /// <summary>
        /// Clears the busy flag; until it runs, StartAnim does nothing.
        /// </summary>
        private void AnimEnd()
        {
            _isAnimeted = false;
        }

        /// <summary>
        /// On-sprites take the tween value and off-sprites its complement, e.g. 0.25 gives on 0.25
        /// and off 0.75, so the two sets always add up to full opacity.
        /// </summary>
        private void UpdateColor(float alpha)
        {
            _currentAlpha = alpha;

            _onSprites.ForEach(a => a.color = new Color(a.color.r, a.color.g, a.color.b, alpha));
            _offSprites.ForEach(a => a.color = new Color(a.color.r, a.color.g, a.color.b, 1f - alpha));
        }
    }
}
