/*
 * Maps each instrument to a fixed sound index and answers lookups for it. The table is static, so
 * all callers share one copy, and GetSoundIdByInstrument returns -1 for any instrument missing
 * from it, such as none.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Com.Game;

namespace Assets.Scripts.Com.Game
{
    public class InstrumentsSoundDictionary
    {
        /// <summary>
        /// Twenty instruments numbered 0 to 19; an instrument added to the enum reads as -1 until
        /// it gets an entry here.
        /// </summary>
        private static Dictionary<Enums.Instruments, int> _sounds = new Dictionary<Enums.Instruments, int>
            {
                {Enums.Instruments.adjustableWrench, 0},
                {Enums.Instruments.broom, 1},
                {Enums.Instruments.buildingFoam, 2},
                {Enums.Instruments.glue, 3},
                {Enums.Instruments.hand, 4},
                {Enums.Instruments.insulatingTape, 5},
                {Enums.Instruments.pliers, 6},
                {Enums.Instruments.screwdriver, 7},
                {Enums.Instruments.soldering, 8},
                {Enums.Instruments.sponge, 9},
                {Enums.Instruments.oiler, 10},
                {Enums.Instruments.needle, 11},
                {Enums.Instruments.plunger, 12},
                {Enums.Instruments.welding, 13},
                {Enums.Instruments.airbrushYellow, 14},
                {Enums.Instruments.cottonSwab, 15},
                {Enums.Instruments.glassGlue, 16},
                {Enums.Instruments.screwdriverStar, 17},
                {Enums.Instruments.rivetGun, 18},
                {Enums.Instruments.waterCompressor, 19}
            };

        public static int GetSoundIdByInstrument(Enums.Instruments instrument)
        {
            int soundId;
            if (_sounds.TryGetValue(instrument, out soundId))
                return soundId;

            return -1;
        }

    }
}
