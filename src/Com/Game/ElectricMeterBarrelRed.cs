namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class ElectricMeterBarrelRed : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        protected tk2dSprite _numbers;

        private int _spriteId;

        #endregion

        #region Static variables

        /// <summary>
        /// Shared static pool of only two ids, so at most two red barrels at a time get distinct
        /// digits; OnDestroy puts a barrel's digit back.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 8, 9 };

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
