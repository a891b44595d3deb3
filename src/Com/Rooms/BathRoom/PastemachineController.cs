/*
 * Plays the base item animation plus a one-second burst of paste particles, ignoring repeat taps
 * until the burst and a short pause are over.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.BathRoom
{
    public class PastemachineController : RoomItem_scene
    {
        [SerializeField] private ParticleSystem _paste;

        private bool _isPlaying;

        protected override void StartAnim()
        {
            if (!_isPlaying)
            {
                _isPlaying = true;
                base.StartAnim();

                StartCoroutine(ParticlePlay());
            }
        }

        /// <summary>
        /// Emits at 15 per second for 1 s, then stops emitting; the flag clears 0.5 s after that,
        /// so a new tap is accepted 1.5 s after the previous one.
        /// </summary>
        private IEnumerator ParticlePlay()
        {
            _paste.emissionRate = 15f;
            yield return new WaitForSeconds(1f);

            _paste.emissionRate = 0f;
            yield return new WaitForSeconds(0.5f);
            _isPlaying = false;
        }
    }
}
