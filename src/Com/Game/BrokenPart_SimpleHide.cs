/*
 * A broken part that an instrument fixes by fading it out. InstrumentAction plays a sound and
 * reports to the GameController. It then tweens a value from 1 to 0 over _hideTime seconds,
 * UpdateSpriteColor applies that value to _sprites on each step, and CompleteInstrumentAction runs
 * when the tween ends.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class BrokenPart_SimpleHide : BrokenPart_Simple
    {
        [SerializeField]
        private bool _isPlunger;
        [SerializeField]
        private float _hideTime = 1.5f;

        protected override void InstrumentAction(GameObject instrument)
        {
            _TweenAlphaSprites = _sprites;
            
			SceneSoundManager.SoundPlayNext("Papus_Right");

            _gameController.InstrumentAction(this);

            iTween.ValueTo(gameObject, iTween.Hash("from", 1f,
                                                   "to", 0f,
                                                   "time", _hideTime,
                                                   "easetype", iTween.EaseType.linear,
                                                   "onupdate", "UpdateSpriteColor",
												   "oncomplete", "CompleteInstrumentAction"));
        }
    }
}
