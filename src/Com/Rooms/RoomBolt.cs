/*
 * Hidden bolt that reveals a fixic when tapped. Awake picks one of two sprites at random, along
 * with the matching voice clip. A tap logs the interaction, plays the bolt sound, swaps the bolt
 * renderers for the fixic renderers with a puff and counts the bolt achievement; after _showTime
 * seconds the fixic is hidden with another puff. The collider is switched off on the tap and is
 * not re-enabled here, so each bolt reacts once.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Achives;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomBolt : Button
    {
        #region PrivateFields

        /// <summary>
        /// Sound names passed to SceneSoundManager.SoundPlay for whichever fixic is shown.
        /// </summary>
        private const string Nolik = "Nolik_Find";
        private const string Simka = "Simka_Find";

        /// <summary>
        /// Inclusive sprite ID range; Awake adds 1 to the upper bound because the integer
        /// Random.Range excludes its maximum.
        /// </summary>
        [SerializeField]
        private int _minFixicoSpriteID = 4;

        [SerializeField]
        private int _maxFixicoSpriteID = 5;

        [SerializeField]
        private float _showTime = 1;

        [SerializeField]
        private GameObject _puffPrefab;

        [SerializeField]
        private List<Renderer> _boltRenderers;

        [SerializeField]
        private List<Renderer> _fixicoRenderers;

        [SerializeField]
        private tk2dSprite _fixico;        

        private string _currentFixicName;

        #endregion

        #region ProtectedMethodes

        protected override void Awake()
        {
            base.Awake();

            // With the defaults 4 and 5, this yields 4 or 5 with equal chance.
            var fixicID = Random.Range(_minFixicoSpriteID, _maxFixicoSpriteID + 1);
            _fixico.SetSprite(fixicID);

            // Only sprite 5 maps to Nolik; every other ID, including any from a widened range,
            // maps to Simka.
            if(fixicID == 5)
            {
                _currentFixicName = Nolik;
            }
            else
            {
                _currentFixicName = Simka;
            }
        }

        #endregion

        #region PrivateMethodes

        private void SetRendersStatus(List<Renderer> renderers, bool status)
        {
            renderers.ForEach(a => a.enabled = status);
        }

        protected override void ButtonPressed()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.RoomInteractive,
                new Dictionary<string, string>
                {
                    {StatisticEvents.GetStatisticParamKey(StatisticEvents.StatisticEventParams.RoomFixicBolt), "Tap"}
                });


            SceneSoundManager.SoundPlayWithID("Bolt",0);
            collider.enabled = false;
            ShowPuff();
            SetRendersStatus(_boltRenderers, false);
            SetRendersStatus(_fixicoRenderers, true);
            SceneSoundManager.SoundPlay(_currentFixicName);
            AchiveDirectory.AchivePlusOne(Enums.Achives.Bolt);
            AchiveCheck.CheckAchiveForRecieved();

            // Invoked by name, so renaming HideFixico would silently stop the delayed hide.
            Invoke("HideFixico", _showTime);
        }

        private void HideFixico()
        {
            SceneSoundManager.SoundPlayWithID("Bolt",1);
            ShowPuff();
            // The bolt renderers stay off, so the spot is left empty after the fixic goes.
            SetRendersStatus(_fixicoRenderers, false);
        }

        private void ShowPuff()
        {
            var puff = Instantiate(_puffPrefab) as GameObject;
            // Parented to the bolt at zero local offset so the puff appears exactly on it.
            puff.transform.parent = transform;
            puff.transform.localPosition = Vector3.zero;
        
        }

        #endregion
    }
}
