namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class ElectricMeterBarrelBroken : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        protected tk2dSprite _numbers;

        private int _spriteId;

        #endregion

        #region Static variables

        /// <summary>
        /// Shared static pool of four sprite ids; each Start takes one and OnDestroy puts it back,
        /// so at most four instances can be alive at once.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 10, 11, 12, 13 };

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
