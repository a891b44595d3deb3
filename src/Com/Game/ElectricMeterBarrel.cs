namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class ElectricMeterBarrel : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        protected tk2dSprite _numbers;

        private int _spriteId;

        #endregion

        #region Static variables

        /// <summary>
        /// Static, so the pool is shared by every barrel: each Start takes one of eight digits
        /// without repeats, and OnDestroy puts it back for the next meter.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 };

        #endregion

        #region Methods

        private void Start()
        {
            int ind = Random.Range(0, _spitesIds.Count);
            this._numbers.SetSprite(_spriteId = _spitesIds[ind]);
            _spitesIds.RemoveAt(ind);
        }

        private void OnDestroy()
        {
            _spitesIds.Add(_spriteId);
        }

        #endregion
    }
}
