/*
 * Keeps the pool of free waypoints for the fridge magnets. At Start each magnet takes a distinct
 * random waypoint, which leaves the pool; a tapped magnet returns its waypoint and draws another.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.KitchenRoom
{
    public
        class FridgeMagnetController : MonoBehaviour
    {
        [SerializeField] private List<FridgeMagnet> _magnets;
        [SerializeField] private float _magnetsMoveTime = 1f;
        [SerializeField] private List<Transform> _magnetsWPs = new List<Transform>();

        private void Start()
        {
            _magnets.ForEach(a => a.SetStartParams(GetRandomFreeWP(), _magnetsMoveTime, this));
        }

        /// <summary>
        /// Removes and returns a random entry. Needs a non-empty pool, so the scene needs at least
        /// as many waypoints as magnets; with 5 waypoints and 3 magnets, 2 stay free.
        /// </summary>
        public Transform GetRandomFreeWP()
        {
            var wpNumber = Random.Range(0, _magnetsWPs.Count);
            var wp = _magnetsWPs[wpNumber];
            _magnetsWPs.RemoveAt(wpNumber);
            return wp;
        }

        public void AddFreeWP(Transform wp)
        {
            _magnetsWPs.Add(wp);    
        }
    }
}
