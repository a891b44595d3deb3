namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class ElectricMeterBarrelRedBroken : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        protected tk2dSprite _numbers;

        #endregion

        #region Static variables

        /// <summary>
        /// Two ids shared by all instances; each Start removes one, so a third instance throws on
        /// an empty list.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 14, 15 };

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
