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

        private int _spriteId;

        #endregion

        #region Static variables

        /// <summary>
        /// Two ids shared by all instances; each Start removes one and OnDestroy puts it back, so a
        /// third instance alive at once throws on an empty list.
        /// </summary>
        private static List<int> _spitesIds = new List<int> { 14, 15 };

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
