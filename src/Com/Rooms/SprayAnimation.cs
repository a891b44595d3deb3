/*
 * Emits spray particles for 0.5 s per interaction; taps during that half second are ignored, and
 * OffEmission both stops emitting and re-enables taps.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class SprayAnimation : InteractiveObject
    {
        [SerializeField] private ParticleSystem _particles;

        private bool _isAnimated;

        protected override void StartAnim()
        {
            if (!_isAnimated)
            {
                _isAnimated = true;
                _particles.enableEmission = true;
                Invoke("OffEmission", 0.5f);
            }
        }

        private void OffEmission()
        {
            _isAnimated = false;
            _particles.enableEmission = false;
        }
    }
}
