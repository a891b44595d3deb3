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

        #endregion

        #region Static variables

        /// <summary>
        /// Shared static pool of four sprite ids; a fifth instance finds it empty and
        /// Random.Range(0, 0) gives an invalid index.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 10, 11, 12, 13 };

        #endregion

        #region Methods

        private void Start()
        {
            int ind = Random.Range(0, _spitesIds.Count);
            this._numbers.SetSprite(_spitesIds[ind]);
            _spitesIds.RemoveAt(ind);
        }

        #endregion
    }
}
