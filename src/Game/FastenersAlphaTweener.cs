/*
 * Fades a set of fastener sprites between a show and a hide color over 0.8 seconds; TweenAlphaHide
 * and TweenAlphaShow pass the same two colors in opposite order.
 */
namespace Assets.Scripts.Game
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class FastenersAlphaTweener : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        private List<tk2dSprite> _fastenersSprites;

        /// <summary>
        /// Defaults are white at full alpha and white at zero alpha, so by default only
        /// transparency changes; both can be overridden in the inspector.
        /// </summary>
        [SerializeField]
        private Color _showColor = new Color(1f, 1f, 1f, 1f);

        [SerializeField]
        private Color _hideColor = new Color(1f, 1f, 1f, 0f);

        #endregion

        #region Methods

        private void TweenAlphaHide()
        {
            this.StartCoroutine(CommonUtils.LerpSpriteColor(this._fastenersSprites, 0.8f, this._showColor, this._hideColor, 0f));
        }

        private void TweenAlphaShow()
        {
            this.StartCoroutine(CommonUtils.LerpSpriteColor(this._fastenersSprites, 0.8f, this._hideColor, this._showColor, 0f));
        }

        #endregion
    }
}
