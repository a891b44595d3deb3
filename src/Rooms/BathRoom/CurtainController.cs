/*
 * Fades the curtain folds sprite between full and 30% opacity. Show and Hide skip the tween when
 * alpha is already at or past their target; TweenAlphaTo cancels any running fade and starts a 0.4
 * s fade from the last alpha, so reversing mid-fade continues from the current value.
 */
using UnityEngine;

namespace Assets.Scripts.Rooms.BathRoom
{
    public class CurtainController : MonoBehaviour
    {
        [SerializeField] private tk2dSprite _folds;

        private float _currentAlpha = 1f;

        private void Show()
        {
            if (_currentAlpha < 1f)
            {
                TweenAlphaTo(1f);
            }
        }

        private void Hide()
        {
            if (_currentAlpha > 0.3f)
            {
                TweenAlphaTo(0.3f);
            }
        }

        private void TweenAlphaTo(float alpha)
        {
            iTween.Stop(gameObject);

            iTween.ValueTo(
                gameObject,
                iTween.Hash("from", _currentAlpha, "to", alpha, "time", 0.4f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "ColorUpdate"));
        }

        /// <summary>
        /// iTween's "onupdate" callback; sets the tint to white with the tweened alpha, replacing
        /// any other sprite color.
        /// </summary>
        private void ColorUpdate(float alpha)
        {
            _currentAlpha = alpha;
            _folds.color = new Color(1f, 1f, 1f, alpha);
        }
    }
}
