/*
 * Toggles a reading lamp: flips the switch sprite and fades the lit-lamp sprite's alpha to 1 or 0
 * over 0.3 s.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.CabinetRoom
{
    public class CabinetReadingLamp : RoomItem_scene
    {
        [SerializeField] private tk2dSprite _switcher;
        [SerializeField] private tk2dSprite _lampSwitchOn;

        private bool _isSwitchOn;
        /// <summary>
        /// Last alpha written by UpdateColor, used as the tween's start so a new fade begins from
        /// where the previous one stands.
        /// </summary>
        private float _currentAlpha;

        protected override void StartAnim()
        {
            _isSwitchOn = !_isSwitchOn;

            _switcher.SetSprite(_isSwitchOn ? 31 : 30);

            iTween.ValueTo(gameObject, iTween.Hash("from", _currentAlpha, "to", _isSwitchOn ? 1f : 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "UpdateColor"));
        }

        /// <summary>
        /// Invoked by iTween by name via "onupdate"; keeps the sprite's RGB and sets only alpha.
        /// </summary>
        private void UpdateColor(float alpha)
        {
            _currentAlpha = alpha;
            _lampSwitchOn.color = new Color(_lampSwitchOn.color.r, _lampSwitchOn.color.g, _lampSwitchOn.color.b, alpha);
        }
    }
}
