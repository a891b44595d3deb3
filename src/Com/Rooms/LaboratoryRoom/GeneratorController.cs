/*
 * Plays the generator's glow when tapped: the shining sprite is shown for three seconds and then
 * hidden, and one second later the generator accepts the next tap, with _isShow blocking
 * overlapping runs.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class GeneratorController : InteractiveObject
    {
        #region SerializeFields

        [SerializeField]
        private tk2dSprite _shining;

        #endregion

        #region PrivateFields

        private bool _isShow;

        #endregion

        #region Methodes

        protected override void StartAnim()
        {
            // Taps during the roughly four-second cycle are ignored, including the base animation.
            if (!_isShow)
            {
                base.StartAnim();
                _isShow = true;
                StartCoroutine(GeneratorShine());
            }
        }

        private IEnumerator GeneratorShine()
        {

            _shining.ShowFromAlpha(1f);
            yield return new WaitForSeconds(3f);
            _shining.HideToAlpha(1f);
            yield return new WaitForSeconds(1f);
            _isShow = false;

        }



        #endregion
    }
}
