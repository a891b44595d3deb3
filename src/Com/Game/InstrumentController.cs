/*
 * Builds and animates the tool panel through three repair phases. Phases one and three turn the
 * broken parts into a list of distinct instruments with usage counts. They spawn one prefab per
 * entry at the spawn point and tween it onto a slot, and phase two spawns each part's panel piece
 * the same way. Each tween ends in SetInstrumentDragEnable, and MinusOneInstrument later spends
 * one use and retires the item at zero. InitializePhaseOne must run first: only it loads the
 * background options that the colour fades of phases two and three read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.PlatformController;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class InstrumentController : MonoBehaviour
    {
        private const string PomogatorStateName = "IsShow";

        /// <summary>
        /// Panel slots. Entry i of a spawn list is parented to slot Count-1-i, so the first entry
        /// fills the last slot; there must be at least as many slots as entries.
        /// </summary>
        [SerializeField]
        private List<Transform> _wps = new List<Transform>();

        /// <summary>
        /// Prefab table searched by instrument; PhaseInstantiateInstruments uses First, which
        /// throws when an instrument has no entry.
        /// </summary>
        [SerializeField]
        private List<Instruments_PrefabsData> _prefabs = new List<Instruments_PrefabsData>();

        [SerializeField]
        private List<tk2dSprite> _panelTop;

        [SerializeField]
        private List<tk2dSprite> _panel;

        [SerializeField]
        private Animator _pomogator;

        [SerializeField]
        private Animator _toolBox;

        [SerializeField]
        private tk2dUIScrollableArea _scrollableArea;

        [SerializeField]
        private Transform _spawnWP;

        /// <summary>
        /// Distinct instruments with how many parts need each; filled in phase one, cleared and
        /// refilled in phase three.
        /// </summary>
        private List<Instruments_SceneData> _phaseOneInstruments = new List<Instruments_SceneData>();

        private GameBGOptions _bgOptions;

        public void InitializePhaseOne(List<AbstractBrokenPart> phaseBrokenParts)
        {
            _bgOptions = GameBGDictionary.BGOptions;
            // Parts whose instrument is none are skipped, and repeats raise a count instead of
            // adding an entry, so three parts needing two screwdrivers and one glue give two
            // entries.
            phaseBrokenParts.ForEach(a => { AddInstument(a.GetInstrument()); });
            StartCoroutine(SetAnimatorState(_pomogator, PomogatorStateName, true, 0.3f));
            PhaseInstantiateInstruments();

            // Colours are set at once here; phases two and three fade from these same colours over
            // one second.
            _panelTop.ForEach(a => a.color = _bgOptions.PanelTopPhaseOneColor);
            _panel.ForEach(a => a.color = _bgOptions.PanelPhaseOneColor);
            UpdateScrolableArea(_phaseOneInstruments.Count);
        }

        public void InitializePhaseTwo(List<AbstractBrokenPart> phaseBrokenParts)
        {
            StartCoroutine(SetAnimatorState(_pomogator, PomogatorStateName, false, 0.0f));
            StartCoroutine(SetAnimatorState(_toolBox, PomogatorStateName, true, 0.3f));
            StartCoroutine(CommonUtils.LerpSpriteColor(_panel, 1.0f, _bgOptions.PanelPhaseOneColor, _bgOptions.PanelPhaseTwoColor));
            StartCoroutine(CommonUtils.LerpSpriteColor(_panelTop, 1.0f, _bgOptions.PanelTopPhaseOneColor, _bgOptions.PanelTopPhaseTwoColor));

            // Raised by 0.4 before each spawn, so the items start moving at 0.7, 1.1, 1.5 seconds
            // and so on.
            var instrumentsDelay = 0.3f;
            foreach (var panelPart in phaseBrokenParts)
            {
                var newInstrument = Instantiate(panelPart.GetPanelPart()) as GameObject;
                var scale = GamePlatformController.GetItemIPhoneScaleKoef();
                newInstrument.transform.localScale = new Vector3(scale, scale, 1.0f);

                // Reverse slot index: with three parts, the part at index 0 goes to slot 2 and the
                // one at index 2 to slot 0.
                var panelWP = phaseBrokenParts.Count - 1 - phaseBrokenParts.FindIndex(a => a == panelPart);

                // -1 marks a part with no phase-two ID yet; it takes its slot index once, and
                // later calls reuse the stored ID.
                if(panelPart.GetPhaseTwoInstrument() == -1)
                {
                    panelPart.SetPhaseTwoInstrument(panelWP);
                    newInstrument.GetComponent<Instrument_NewPart>().SetInstumentID(panelWP);
                }
                else
                {
                    panelPart.SetPhaseTwoInstrument(panelPart.GetPhaseTwoInstrument());
                    newInstrument.GetComponent<Instrument_NewPart>().SetInstumentID(panelPart.GetPhaseTwoInstrument());
                }

                // Parent first, then place at the spawn point in world space; the tween only
                // brings local y to 0, so the local x and z from this placement remain.
                newInstrument.transform.parent = _wps[panelWP];
                newInstrument.transform.position = _spawnWP.position;
                instrumentsDelay += 0.4f;
                MoveInstrumentToPos(newInstrument, instrumentsDelay);
            }
            UpdateScrolableArea(phaseBrokenParts.Count);
        }

        public void InitializePhaseThree(List<AbstractBrokenPart> phaseBrokenParts)
        {
            StartCoroutine(SetAnimatorState(_toolBox, PomogatorStateName, false, 0.0f));
            StartCoroutine(SetAnimatorState(_pomogator, PomogatorStateName, true, 0.3f));
            StartCoroutine(CommonUtils.LerpSpriteColor(_panel, 1.0f, _bgOptions.PanelPhaseTwoColor, _bgOptions.PanelPhaseThreeColor));
            StartCoroutine(CommonUtils.LerpSpriteColor(_panelTop, 1.0f, _bgOptions.PanelTopPhaseTwoColor, _bgOptions.PanelTopPhaseThreeColor));

            _phaseOneInstruments.Clear();
            phaseBrokenParts.ForEach(a => { AddInstument(a.GetInstrument()); });
            PhaseInstantiateInstruments();
            UpdateScrolableArea(_phaseOneInstruments.Count);
        }


        private void AddInstument(Enums.Instruments newInstrument)
        {
            if (newInstrument == Enums.Instruments.none)
                return;

            var instrumentInList = FindInstrumentsSceneData(newInstrument);
            if (instrumentInList != null)
            {
                instrumentInList.CountUsage += 1;
            }
            else
            {
                _phaseOneInstruments.Add(new Instruments_SceneData(newInstrument, 1));
            }
        }

        /// <summary>
        /// Same staggered spawn as phase two, but each GameObject is stored in its entry so
        /// MinusOneInstrument can retire it later.
        /// </summary>
        private void PhaseInstantiateInstruments()
        {
            var instrumentsDelay = 0.3f;
            foreach (var instrument in _phaseOneInstruments)
            {
                var newInstrument = Instantiate(_prefabs.First(a => a.Instrument == instrument.Instrument).InstrumentPrefab) as GameObject;
                newInstrument.transform.parent = _wps[_phaseOneInstruments.Count - 1 - _phaseOneInstruments.FindIndex(a => a == instrument)];
                newInstrument.transform.position = _spawnWP.position;
                instrument.InstrumentGO = newInstrument;
                instrumentsDelay += 0.4f;
                MoveInstrumentToPos(newInstrument, instrumentsDelay);
            }
        }

        /// <summary>
        /// iTween invokes the completion callback by name on this controller's GameObject with the
        /// item as argument, so renaming SetInstrumentDragEnable silently drops the call.
        /// </summary>
        private void MoveInstrumentToPos(GameObject instrument, float delay)
        {
            iTween.MoveTo(instrument,
                iTween.Hash("y", 0f,
                    "speed", 25.0f,
                    "easetype", iTween.EaseType.linear,
                    "islocal", true,
                    "delay", delay,
                    "oncomplete", "SetInstrumentDragEnable",
                    "oncompletetarget", gameObject,
                    "oncompleteparams", instrument)
                );
        }

        /// <summary>
        /// Runs when the move tween ends; the item gets no drag until then.
        /// </summary>
        private void SetInstrumentDragEnable(GameObject instrument)
        {
            var abstrInstrument = instrument.GetComponent<AbstractInstrument>();
            if (abstrInstrument != null)
            {
                abstrInstrument._isStarted = true;
                abstrInstrument.SetInstrumentEnable();
            }
            else
            {
                Debug.LogError("Missing AbstractInstrument component on " + instrument.name);
            }
        }

        /// <summary>
        /// Unknown instruments are ignored. At zero the entry leaves the list and its spawned item
        /// is marked to be killed, which needs InstrumentGO set by PhaseInstantiateInstruments.
        /// </summary>
        public void MinusOneInstrument(Enums.Instruments instrumentAction)
        {
            var instrumentInList = FindInstrumentsSceneData(instrumentAction);
            if (instrumentInList == null)
                return;

            instrumentInList.CountUsage -= 1;
            if (instrumentInList.CountUsage == 0)
            {
                _phaseOneInstruments.Remove(instrumentInList);
                instrumentInList.InstrumentGO.GetComponent<AbstractDragItem>().SetToKill();
            }
        }

        private Instruments_SceneData FindInstrumentsSceneData(Enums.Instruments instrument)
        {
            return _phaseOneInstruments.FirstOrDefault(a => a.Instrument == instrument);
        }

        public GameObject GetInstrumentHelpPrefab(Enums.Instruments instrument)
        {
            return _prefabs.FirstOrDefault(a => a.Instrument == instrument).InstrumentHelpPrefab;
        }

        /// <summary>
        /// Three items or fewer turn scrolling off; above that the length is 4 per entry of the
        /// instrument list, whatever count was passed.
        /// </summary>
        private void UpdateDragPanelState(int count)
        {
            if (count <= 3)
            {
                _scrollableArea.enabled = false;
            }
            else
            {
                _scrollableArea.enabled = true;
                _scrollableArea.ContentLength = 4 * _phaseOneInstruments.Count;
            }
        }

        /// <summary>
        /// Slides every instrument after the given slot one slot back: if wp is slot 1, items in
        /// slots 2, 3 and on move to slots 1, 2 and on.
        /// </summary>
        public void RemoveInstrumentFromPanel(Transform wp)
        {
            var wpIndex = _wps.FindIndex(a => a == wp) + 1;

            for (var i = wpIndex; i <= _wps.Count - 1; i++)
            {
                var instrumentGO = _wps[i].GetComponentInChildren<AbstractInstrument>();

                if (instrumentGO != null)
                {
                    instrumentGO.GoToNewPanelPW(_wps[i - 1]);
                }
            }
            UpdateScrolableArea(FindObjectsOfType<AbstractInstrument>().Length - 1);
        }

        /// <summary>
        /// Three or fewer items fit, so the content scrolls back to the top in 0.5 s and scrolling
        /// stops. More items get 3.67 units each, capped at 30: 4 items give 14.68, 9 or more give
        /// 30, and the floor of 12 is never reached here.
        /// </summary>
        public void UpdateScrolableArea(int instrumentsCount)
        {
            if (instrumentsCount <= 3)
            {
                if (_scrollableArea.contentContainer.transform.localPosition.y != 0)
                {
                    iTween.MoveTo(_scrollableArea.contentContainer, iTween.Hash("y", 0.0f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
                }
                _scrollableArea.enabled = false;
            }
            else
            {
                _scrollableArea.enabled = true;
                _scrollableArea.ContentLength = Mathf.Clamp(3.67f * instrumentsCount, 12f, 30f);
            }
        }

        /// <summary>
        /// Waits first even when delay is 0, so the bool changes no earlier than the next frame; a
        /// missing animator only logs a warning.
        /// </summary>
        private IEnumerator SetAnimatorState(Animator animator, string stateName, bool state, float delay)
        {
            yield return new WaitForSeconds(delay);
            if (animator != null)
            {
                animator.SetBool(stateName, state);
            }
            else
            {
                Debug.LogWarning("Missing animator");
            }
        }
    }
}
