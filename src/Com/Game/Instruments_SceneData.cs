/*
 * Serializable per-scene record of an instrument and how many uses it has, with a slot for its
 * scene object.
 */
namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System;

    using Assets.Scripts.Com.Game;

    using UnityEngine;

    #endregion

    [Serializable]
    public class Instruments_SceneData
    {
        #region Instance variables

        public Enums.Instruments Instrument;

        public int CountUsage;

        public GameObject InstrumentGO;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only the instrument and usage count; InstrumentGO stays null until something
        /// assigns it.
        /// </summary>
        public Instruments_SceneData(Enums.Instruments instrument, int countUsage)
        {
            this.Instrument = instrument;
            this.CountUsage = countUsage;
        }

        #endregion
    }
}
