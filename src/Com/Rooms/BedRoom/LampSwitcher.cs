/*
 * Toggles a lamp on each interaction: swaps the switch sprite and fades every lamp sprite's alpha
 * to 1 or 0 over _time seconds. The fade starts from the last alpha reported by UpdateSpriteAlpha,
 * so a tap in mid-fade reverses from the current brightness instead of jumping.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.BedRoom
{
    public class LampSwitcher : InteractiveObject
    {
        [SerializeField]
        private List<tk2dSprite> _spritesLamp;

        [SerializeField]
        private float _time;

        [SerializeField] 
        private int _switchOnSpriteId;
        [SerializeField] 
        private int _switchOffSpriteId;

        /// <summary>
        /// Last alpha written by the tween; starts at 0, matching the lamp starting off.
        /// </summary>
        private float _currentAlpha;
        private bool _isSwitchOn;

        private tk2dSprite _sprite;

        protected override void Awake()
        {
            base.Awake();
            _sprite = GetComponent<tk2dSprite>();
        }

        protected override void StartAnim()
        {
            _isSwitchOn = !_isSwitchOn;
            _sprite.SetSprite(_isSwitchOn ? _switchOnSpriteId : _switchOffSpriteId);

            // Drops any running fade so two tweens never write alpha at once.
            iTween.Stop(gameObject);
            iTween.ValueTo(
                gameObject,
                iTween.Hash("from", _currentAlpha, "to", _isSwitchOn ? 1f : 0f, "time", _time, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "UpdateSpriteAlpha"));
        }

        /// <summary>
        /// Called by iTween by name through "onupdate", so its name must match that string. Only
        /// alpha changes; each sprite keeps its own RGB.
        /// </summary>
        private void UpdateSpriteAlpha(float alpha)
        {
            _currentAlpha = alpha;

            foreach (var sprite in _spritesLamp)
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
            }
        }
    }
}
