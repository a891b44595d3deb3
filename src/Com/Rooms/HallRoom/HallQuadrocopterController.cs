/*
 * Runs a roughly 15 s quadrocopter flight on interaction. The base animation starts, the static
 * blades fade out while the moving-blade sprites fade in, and the air-flow particles play, each
 * part driven by its own coroutine. At 14.2 s the animator gets a "Stop" trigger, and repeat taps
 * are ignored until the flows have finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.HallRoom
{
    public class HallQuadrocopterController : RoomItem_scene
    {
        private bool _isPlaying;

        [SerializeField] private List<ParticleSystem> _flows = new List<ParticleSystem>();
        [SerializeField] private List<tk2dSprite> _bladesStatic = new List<tk2dSprite>();
        [SerializeField] private List<tk2dSprite> _bladesMotion = new List<tk2dSprite>();

        protected override void StartAnim()
        {
            if (!_isPlaying)
            {
                _isPlaying = true;
                base.StartAnim();

                foreach (var flow in _flows)
                {
                    // One coroutine per list entry, so every flow and blade runs on the same
                    // timeline measured from the tap.
                    StartCoroutine(ParticlePlay(flow));
                }

                foreach (var blade in _bladesStatic)
                {
                    StartCoroutine(VisibleOfStaticBlades(blade));
                }

                foreach (var blade in _bladesMotion)
                {
                    StartCoroutine(VisibleOfMovingBlades(blade));
                }

                Invoke("StopBladeAnimation", 14.2f);
            }
        }

        /// <summary>
        /// Each flow plays from 0.5 s to 14 s after the tap, and the busy flag clears at 15 s.
        /// Every flow coroutine clears it at that same moment and no other code does, so the
        /// lockout ends only if _flows has entries.
        /// </summary>
        private IEnumerator ParticlePlay(ParticleSystem flow)
        {
            yield return new WaitForSeconds(0.5f);
            flow.Play();

            yield return new WaitForSeconds(13.5f);
            flow.Stop();

            yield return new WaitForSeconds(1f);
            _isPlaying = false;
        }

        /// <summary>
        /// Static blades are hidden for 14 s, then shown again, the reverse of
        /// VisibleOfMovingBlades, so one set is visible at each end.
        /// </summary>
        private IEnumerator VisibleOfStaticBlades(tk2dSprite blade)
        {
            blade.HideToAlpha(0.2f);
            yield return new WaitForSeconds(14f);
            blade.ShowFromAlpha(0.2f);
        }

        private IEnumerator VisibleOfMovingBlades(tk2dSprite blade)
        {
            blade.ShowFromAlpha(0.2f);
            yield return new WaitForSeconds(14f);
            blade.HideToAlpha(0.2f);
        }

        private void StopBladeAnimation()
        {
            _animator.SetTrigger("Stop");
        }
       }
}
