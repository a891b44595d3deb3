/*
 * The backdrop shown behind popups: a sprite that fades in, and a collider that is enabled only
 * while the backdrop is shown.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Popups
{
    public class PopupDummy : MonoBehaviour
    {
        [SerializeField] private tk2dSprite _dummySprite;
        [SerializeField] private Collider _collider;

        public void Show()
        {
            _dummySprite.ChangeAlpha(0.2f, _dummySprite.color.a, 0.2f);
            _collider.enabled = true;
        }

        /// <summary>
        /// A positive time fades the sprite to transparent over that many seconds; zero or a
        /// negative value clears it at once. The collider is disabled immediately either way.
        /// </summary>
        public void Hide(float time = 0)
        {
            if (time > 0)
            {
                _dummySprite.SetAlpha(time, 0f);
            }
            else
            {
                _dummySprite.SetAlpha(0f);
            }

            _collider.enabled = false;
        }
    }
}
