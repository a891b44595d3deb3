/*
 * Runs an idle effect and a tap effect on a plasma ball. Idle: from 5 s after Start, every 7 s one
 * random lightning shows for 2 s. A tap lights all lightnings for 3 s.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.CabinetRoom
{
    public class CabinetBlazmaBall : InteractiveObject
    {
        [SerializeField]
        private List<GameObject> _lightnings;

        private GameObject _activeLightning;
        /// <summary>
        /// True during the tap effect; it suppresses new idle flashes and stops EndOneLightning
        /// from hiding one, since SetAnimEnded hides them all anyway.
        /// </summary>
        private bool _isAnimated;

        private void Start()
        {
            InvokeRepeating("StartOneLightning", 5f, 7f);
        }

        private void StartOneLightning()
        {
            if (!_isAnimated)
            {
                _activeLightning = _lightnings[Random.Range(0, _lightnings.Count)];
                _activeLightning.SetActive(true);
                Invoke("EndOneLightning", 2f);
            }
        }

        private void EndOneLightning()
        {
            if (!_isAnimated)
            {
                _activeLightning.SetActive(false);
            }
        }

        protected override void StartAnim()
        {
            _isAnimated = true;
            _lightnings.ForEach(a => a.SetActive(true));

            Invoke("SetAnimEnded", 3f);
        }

        /// <summary>
        /// Clears the flag and turns every lightning off, including any idle one left on.
        /// </summary>
        private void SetAnimEnded()
        {
            _isAnimated = false;
            _lightnings.ForEach(a => a.SetActive(false));
        }
    }
}
