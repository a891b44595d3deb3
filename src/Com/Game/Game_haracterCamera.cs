/*
 * Game-scene character that starts already shown. Start makes the sprite opaque and calls
 * ShowedFixic directly, so the base class hides it after 4 seconds or on the first touch or click.
 * Being shown starts a coroutine that plays two sound groups one after the other. Hiding fades the
 * sprite's alpha from 1 to 0 over 0.3 seconds with iTween.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class GameСharacterCamera : AbstractСharacterCamera
    {
        #region Fields

        [SerializeField] private tk2dSprite _papusSprite;

        #endregion
        #region Class Methods and Staff

        protected override void Start()
        {
            // Must be set before ShowedFixic, which reads it to schedule the hide.
            _hideFixicDelay = 4f;
            _papusSprite.color = new Color(_papusSprite.color.r, _papusSprite.color.g,_papusSprite.color.b, 1f);
           
            ShowedFixic();
            
        }

        protected override void ShowedFixicEvent()
        {
            StartCoroutine(PapusSound());
        }

        private IEnumerator PapusSound()
        {
            yield return new WaitForSeconds(0.5f);
            SceneSoundManager.SoundPlayRandom("StartGameSound");
            // Waits for the length reported for the first group's clip plus another half second,
            // so the second group follows it.
            yield return new WaitForSeconds(SceneSoundManager.GetCurrentClipLength("StartGameSound") + 0.5f);
            SceneSoundManager.SoundPlayRandom("Papus_Start");
        }

        protected override void HideFixic()
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f,
                                                   "to", 0f,
                                                   "time", 0.3f,
                                                   "easetype", iTween.EaseType.linear,
                                                   "onupdate", "UpdatePapusAlpha"));
        }

        private void UpdatePapusAlpha(float alpha)
        {
            _papusSprite.color = new Color(_papusSprite.color.r, _papusSprite.color.g, _papusSprite.color.b, alpha);
        }

        #endregion
    }
}
