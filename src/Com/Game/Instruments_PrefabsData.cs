/*
 * Serializable record that pairs an instrument enum value with its main prefab and its help
 * prefab, so both can be set in the inspector.
 */
namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System;

    using UnityEngine;

    #endregion

    [Serializable]
    public class Instruments_PrefabsData
    {
        #region Instance variables

        public Enums.Instruments Instrument;

        public GameObject InstrumentPrefab;

        public GameObject InstrumentHelpPrefab;

        #endregion
    }
}
