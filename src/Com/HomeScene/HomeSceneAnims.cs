/*
 * Plays the home screen intro. Start sets a global flag and launches four coroutines that run side
 * by side: the staged intro, an endless shake of the achievement button, an endless pulse of the
 * play button, and a timer that lets the play button take taps. The intro moves the label and play
 * button into place and brings in the fixies one at a time in random order. It then shows the add
 * buttons and scales in the fixies' instruments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    public class HomeSceneAnims : MonoBehaviour
    {
        [SerializeField]
        private GameObject _label;
        [SerializeField]
        private GameObject _playButton;

        [SerializeField]
        private List<GameObject> _addButtons;

        [SerializeField]
        private List<GameObject> _fixies;
        [SerializeField]
        private List<GameObject> _fixiesInstruments;

        [SerializeField]
        private GameObject _achiveButton;

        [SerializeField]
        private float _labelDelay = 1.0f;
        [SerializeField]
        private float _labelTimeAnim = 0.3f;

        [SerializeField]
        private float _playButtonDelay = 0.3f;
        [SerializeField]
        private float _playButtonTimeAnim = 0.2f;

        [SerializeField]
        private float _fixiesDelay = 0.2f;
        [SerializeField]
        private float _fixiesTimeAnim = 0.3f;

        [SerializeField]
        private float _fixiesInstrumentsDelay = 0.2f;
        [SerializeField]
        private float _fixiesInstrumentsTimeAnim = 0.2f;
    
        [SerializeField]
        private float _addButtonsTimeAnim = 0.5f;
    
        private void Start()
        {
            GlobalConsts.LoadWithBrokenItem = true;
            StartCoroutine(StartAnim());
            StartCoroutine(AnimAchiveButton());
            // With the default timings the play button starts moving at 1.3 s and settles at 1.5
            // s, the moment ActivateButton enables its collider, and the pulse begins half a
            // second later.
            StartCoroutine(AnimStartButton(2.0f));
            StartCoroutine(ActivateButton(1.5f));
        }

        private IEnumerator StartAnim()
        {
            yield return new WaitForSeconds(_labelDelay);
            iTween.MoveTo(_label, 
                iTween.Hash("position", Vector3.zero,
                    "time", _labelTimeAnim,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );

            yield return new WaitForSeconds(_playButtonDelay);
            iTween.MoveTo(_playButton, 
                iTween.Hash("position", Vector3.zero,
                    "time", _playButtonTimeAnim,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );

            iTween.ScaleTo(_playButton,
                iTween.Hash("scale", Vector3.one,
                    "time", _playButtonTimeAnim,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );

            // The loop ends only when the list is empty, so it relies on RemoveRandomItem taking
            // one item out each pass; the serialized lists are used up by the intro.
            while (_fixies.Count > 0)
            {
                yield return new WaitForSeconds(_fixiesDelay);
                var fix = _fixies.RemoveRandomItem();
                iTween.MoveTo(fix,
                    iTween.Hash("position", Vector3.zero,
                        "time", _fixiesTimeAnim,
                        "islocal", true,
                        "easetype", iTween.EaseType.linear)
                    );
            }

            // All add buttons scale in together with no wait, and each collider is enabled when
            // its tween starts rather than when it ends.
            foreach (var addButton in _addButtons)
            {
                iTween.ScaleTo(addButton,
                    iTween.Hash("scale", Vector3.one,
                        "time", _addButtonsTimeAnim,
                        "easetype", iTween.EaseType.easeOutBack)
                    );
                addButton.collider.enabled = true;
            }

            // Starts only after every fixie has been sent in, waiting _fixiesInstrumentsDelay
            // before each instrument.
            while (_fixiesInstruments.Count > 0)
            {
                yield return new WaitForSeconds(_fixiesInstrumentsDelay);
                var fixInstrument = _fixiesInstruments.RemoveRandomItem();
                iTween.ScaleTo(fixInstrument,
                    iTween.Hash("scale", Vector3.one,
                        "time", _fixiesInstrumentsTimeAnim,
                        "islocal", true,
                        "easetype", iTween.EaseType.linear)
                    );
            }
        }


        private IEnumerator ActivateButton(float delay)
        {
            yield return new WaitForSeconds(delay);
            _playButton.collider.enabled = true;
        }

        /// <summary>
        /// Waits 2.5 to 5 s at random, shakes for 0.8 s, waits out the shake, then starts a fresh
        /// copy of itself; the chain ends only when Unity stops the object's coroutines.
        /// </summary>
        private IEnumerator AnimAchiveButton()
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(2.5f, 5f));
            iTween.ShakeRotation(_achiveButton,
                iTween.Hash("z", 2.0f,
                    "time", 0.8f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );
            yield return new WaitForSeconds(0.8f);
            StartCoroutine(AnimAchiveButton());
        }

        /// <summary>
        /// Pulses between scale 1.1 and 1 in a 1.6 s cycle, restarting itself without end; it skips
        /// while the button takes no taps, so it cannot replace the screens manager's show tween.
        /// </summary>
        private IEnumerator AnimStartButton(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (_playButton.collider.enabled)
            iTween.ScaleTo(_playButton,
                iTween.Hash("x", 1.1f,
                    "y", 1.1f,
                    "time", 0.8f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );
            yield return new WaitForSeconds(0.8f);

            if (_playButton.collider.enabled)
            iTween.ScaleTo(_playButton,
                iTween.Hash("x", 1f,
                    "y", 1f,
                    "time", 0.8f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear)
                );
            yield return new WaitForSeconds(0.8f);
            // Later cycles pass 0, so pulses follow each other with no gap.
            StartCoroutine(AnimStartButton(0));
        }
    }
}
