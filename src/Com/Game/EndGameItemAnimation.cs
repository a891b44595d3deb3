/*
 * Plays the end-of-game effect on scene objects found by tag. Parts tagged for rotation spin
 * without end, parts tagged for shaking jitter without end, parts tagged for showing fade from
 * transparent to opaque, and tagged particle systems start emitting. The inspector-assigned cover
 * sprites are then faded in through the same colour-lerp coroutine. Animation starts all of this
 * at once and returns the configured total length; the looping tweens are not stopped here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class EndGameItemAnimation : MonoBehaviour
    {

        [SerializeField]
        private List<tk2dSprite> _coverSprites;

        [SerializeField]
        protected float _timeAnim = 5f;
        
        [SerializeField]
        protected float _coverTime = 1f;

        public float Animation()
        {
            StartAnim();
            // Returned while every effect is still running; the coroutines and tweens carry on by
            // themselves after this call.
            return _timeAnim;
        }

        protected virtual void StartAnim()
        {
            //Rotate:
            List<GameObject> brokenPartRotaterList = new List<GameObject>();
            brokenPartRotaterList = GameObject.FindGameObjectsWithTag("BrokenPartRotate").ToList();

            foreach (GameObject brokenPartRotate in brokenPartRotaterList)
            {
                // Each tween turns z toward 180 degrees in 0.2 seconds and, with loop type loop,
                // restarts from the beginning, giving a continuous spin.
                iTween.RotateTo(brokenPartRotate, iTween.Hash("z", 180f, "time", 0.2f,
                                                          "looptype", iTween.LoopType.loop,
                                                          "easetype", iTween.EaseType.linear));
            }
            //Shake:
            List<GameObject> brokenPartShakeList = new List<GameObject>();
            brokenPartShakeList = GameObject.FindGameObjectsWithTag("BrokenPartShake").ToList();

            foreach (GameObject brokenPartShake in brokenPartShakeList)
            {
                iTween.ShakePosition(brokenPartShake, iTween.Hash("x", 0.02f, "y", 0.02f,
                                                         "time", 1f, "looptype", iTween.LoopType.loop));
            }
         

            List<tk2dSprite> showObj = new List<tk2dSprite>();
            GameObject.FindGameObjectsWithTag("BrokenPartShow").ToList().ForEach(a => showObj.Add( a.GetComponent<tk2dSprite>()));
            if ( showObj.Count > 0 ) 
                StartCoroutine(CommonUtils.LerpSpriteColor( showObj, 2f, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f),0));
          
            //Particles
            List<ParticleSystem> particles = new List<ParticleSystem>();
            GameObject.FindGameObjectsWithTag("BrokenPartParticleOn").ToList().ForEach(a => particles.Add(a.GetComponent<ParticleSystem>()));
            particles.ForEach(a => a.enableEmission = true);
            
            ShowCover();
        }

        protected void ShowCover()
        {
            // The final argument is _timeAnim - _coverTime, which is 4 with the defaults of 5 and
            // 1.
            StartCoroutine(CommonUtils.LerpSpriteColor(_coverSprites, 0.3f, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f),
                                                       _timeAnim - _coverTime));
        }
    }
}
