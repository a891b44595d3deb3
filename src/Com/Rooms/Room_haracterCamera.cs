/*
 * Room-scene character that flies in on a random path, shows a speech bubble with a voice line,
 * and flies away. StartManager triggers the first appearance after one second. AddUpdate retries
 * every 30 seconds while the room chooser is closed, and both routes go through the base
 * FixicStart checks. ShowFixic picks one of two characters and animates along PathArrived, whose
 * completion enters the base shown state. HideFixic fades out and leaves along PathAway of the
 * same path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomСharacterCamera : AbstractСharacterCamera, IRoomSceneManager
    {
        #region Constants

        private const string Nolik = "Nolik_";
        private const string Simka = "Simka_";

        private const string StartPochinka = "Start_Pochinka";
        private const string StartVsePochineno = "Start_Vse_Pochineno";

        #endregion

        #region Fields

        [SerializeField] private tk2dSprite _spriteFixic;

        [SerializeField] private tk2dSprite _spriteFixicBoard;

        [SerializeField] private List<FixicPath> _paths;

        [SerializeField] private List<tk2dSprite> _shadows;

        [SerializeField] private Color _showed;

        [SerializeField] private Color _hiden;

        [SerializeField] private List<tk2dSprite> _buble;

        [SerializeField] private Transform _nolikBubleWP;

        [SerializeField] private Transform _simkaBubleWP;

        private readonly Color _HidenColor = new Color(1f, 1f, 1f, 0f);

        private readonly Color _ShowedColor = new Color(1f, 1f, 1f, 1f);

        private FixicPath _currentFixicPath;

        private int _minFixicId = 1;

        private int _maxFixicId = 2;

        private float _timeToShowFixic = 30f;

        private float _timer;

        #endregion

        /// <summary>
        /// Static, so the alternation between the two characters carries over between instances and
        /// scene loads.
        /// </summary>
        private static int _fixicID = 0;

        public void StartManager(bool isStartScene)
        {
            Invoke("FixicStart", 1f);
        }

        #region Class Methods and Staff

        /// <summary>
        /// Advances the shared id cyclically between _minFixicId and _maxFixicId: 0 becomes 1, 1
        /// becomes 2, and 2 becomes 3, which wraps back to 1. The character sprite uses the id and
        /// the board sprite uses the id plus 2, so id 2 gives sprites 2 and 4. The bubble gets a
        /// random sprite from 0 to 5 and is reparented at zero offset: to the Nolik waypoint for id
        /// 1, otherwise to the Simka one.
        /// </summary>
        private void SetFixic()
        {
            _fixicID++;
            if (_fixicID > _maxFixicId)
            {
                _fixicID = _minFixicId;
            }
            _spriteFixic.SetSprite(_fixicID);
            _spriteFixicBoard.SetSprite(_fixicID + 2);
            var currentID = UnityEngine.Random.Range(0, 6);
            _buble[0].SetSprite(currentID);
            if (_fixicID == 1)
            {
                _buble[0].transform.parent = _nolikBubleWP;
            }
            else
            {
                _buble[0].transform.parent = _simkaBubleWP;
            }
            _buble[0].transform.localPosition = Vector3.zero;
        }

        protected override void ShowFixic()
        {
            SetFixic();
            SceneSoundManager.SoundPlayWithID("Fixic_On_Board", 0);
            // _paths must not be empty and each PathArrived needs at least one point, since the
            // character is first placed on element 0.
            _currentFixicPath = _paths[UnityEngine.Random.Range(0, _paths.Count)];
            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.2f, _hiden, _showed, 0f));
            _fixico.transform.position = _currentFixicPath.PathArrived[0].position;
            // oncomplete reaches the base ShowedFixic by name on this object, so the hide timer
            // starts only after arrival.
            iTween.MoveTo(_fixico, iTween.Hash("path", _currentFixicPath.PathArrived,
                                               "time", 0.7f,
                                               "easetype", iTween.EaseType.easeOutQuad,
                                               "oncomplete", "ShowedFixic",
                                               "oncompletetarget", gameObject));
        }

        protected override void ShowedFixicEvent()
        {
            var soundName = string.Empty;

            // Example: id 2 with no broken items gives Simka_Start_Vse_Pochineno; id 1 with any
            // broken item gives Nolik_Start_Pochinka.
            switch (_fixicID)
            {
                case 1:
                    soundName = Nolik;
                    break;
                case 2:
                    soundName = Simka;
                    break;
            }

          

            if (RoomItemsManager.CountBrokenItems > 0)
            {
                soundName += StartPochinka;
            }
            else
            {
                soundName += StartVsePochineno;
            }

            StartCoroutine(CommonUtils.LerpSpriteColor(_buble, 0.3f, _HidenColor, _ShowedColor));
            SceneSoundManager.SoundPlayRandom(soundName);
        }

        protected override void HideFixic()
        {
            StartCoroutine(CommonUtils.LerpSpriteColor(_shadows, 0.2f, _showed, _hiden, 0f));
            StartCoroutine(CommonUtils.LerpSpriteColor(_buble, 0.3f, _ShowedColor, _HidenColor));
            SceneSoundManager.SoundPlayWithID("Fixic_On_Board", 1);
            iTween.MoveTo(_fixico, iTween.Hash("path", _currentFixicPath.PathAway,
                                              "time", 0.4f,
                                              "easetype", iTween.EaseType.easeInQuad));
        }

        /// <summary>
        /// The timer advances only while ChooseRoomManager is hidden. It resets after each attempt,
        /// even if FixicStart declines to show the character.
        /// </summary>
        protected override void AddUpdate()
        {
            if (ChooseRoomManager.IsShowed)
            {
                return;
            }
            _timer += Time.deltaTime;
            if (_timer >= _timeToShowFixic)
            {
                FixicStart();
                _timer = 0f;
            }
        }

        #endregion
    }

    /// <summary>
    /// Serializable so the path points can be set in the Inspector through the _paths list.
    /// </summary>
    [Serializable]
    public class FixicPath
    {
        public Transform[] PathArrived;

        public Transform[] PathAway;
    }
}
