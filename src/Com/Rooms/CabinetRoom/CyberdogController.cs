/*
 * Plays a one-shot laser and explosion sequence on a robot dog. Depth masks slide out, an
 * explosion effect spawns, lasers slide, the burned sprites fade out while an ash sprite fades in,
 * then smoke spawns. The _isPlaying flag blocks restarts until the sequence ends 2.6 s after it
 * starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.CabinetRoom
{
    public class CyberdogController : RoomItem_scene
    {
        /// <summary>
        /// Local X that both masks and lasers slide to.
        /// </summary>
        private const float EndPosition = -5.65f;
        [SerializeField] private tk2dSprite _ash;
        [SerializeField] private GameObject _explosion;
        [SerializeField] private Transform _explosionWp;
        [SerializeField] private GameObject _smoke;
        [SerializeField] private Transform _smokeWp;
        [SerializeField] private List<Transform> _depthMasks = new List<Transform>();
        [SerializeField] private List<Transform> _lasers = new List<Transform>();
        [SerializeField] private List<tk2dSprite> _burnedObj = new List<tk2dSprite>();
        [SerializeField] private bool _isPlaying;

        /// <summary>
        /// Starts the sequence only when it is not already running.
        /// </summary>
        private void StartExplosionAnim()
        {
            if (!_isPlaying)
            {
                _isPlaying = true;
                StartCoroutine(PlayAnimation());
            }
        }

        private IEnumerator PlayAnimation()
        {
            foreach (var mask in _depthMasks)
            {
                LeanTween.moveLocalX(mask.gameObject, EndPosition, 0.2f);
            }
            

            // Waits for the 0.2 s mask slide to finish before the explosion appears.
            yield return new WaitForSeconds(0.2f);

            // Rotated 90° around X and parented to its waypoint, so it follows the waypoint if
            // that moves.
            var explosion = Instantiate(_explosion, _explosionWp.position, Quaternion.Euler(new Vector3(90f, 0, 0))) as GameObject;
            explosion.transform.parent = _explosionWp;

            foreach (var laser in _lasers)
            {
                LeanTween.moveLocalX(laser.gameObject, EndPosition, 0.2f);
            }
           

            _burnedObj.ForEach(a => a.HideToAlpha(0.4f));
            _ash.ShowFromAlpha(0.3f);

            // Gives the fades time to run before the smoke spawns.
            yield return new WaitForSeconds(0.4f);

            var smoke = Instantiate(_smoke, _smokeWp.position, Quaternion.identity) as GameObject;
            smoke.transform.parent = _smokeWp;

            // The flag clears 2 s after the smoke spawns: 0.2 + 0.4 + 2 = 2.6 s after the start.
            yield return new WaitForSeconds(2f);
            _isPlaying = false;
        }
    }
}
