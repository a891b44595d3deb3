/*
 * Moves a star between inspector waypoints: it starts at a random one, and each interaction glides
 * it to a different random one over one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.BathRoom
{
    public class MirrorStar : InteractiveObject
    {
        [SerializeField] private List<Transform> _wps;

        private Transform _currentWp;

        private void Start()
        {
            _currentWp = GetRandomWp();
            transform.position = _currentWp.position;
        }

        /// <summary>
        /// Excludes the current waypoint so the star always moves. At Start nothing is current yet,
        /// so any waypoint can be picked. Moves need at least two waypoints, or the filtered list
        /// is empty.
        /// </summary>
        private Transform GetRandomWp()
        {
            var wps = _wps.Where(a => a != _currentWp).ToList();
            return wps[Random.Range(0, wps.Count)];
        }

        protected override void StartAnim()
        {
            _currentWp = GetRandomWp();
            // Stops any move still running so taps in quick succession don't stack tweens.
            iTween.Stop(gameObject);
            iTween.MoveTo(gameObject, iTween.Hash("position", _currentWp.position, "time", 1f, "easetype", iTween.EaseType.easeInOutQuad));
        }
    }
}
