/*
 * Provides list helpers for taking a random element. It also provides a horizontal paging
 * scroller. While a single touch moves, the scrollable object's local x follows the finger within
 * [-_scrollLenght, 0]. On release, a LeanTween either snaps it back to the current page or moves
 * it one page, to page times _offset. Subclasses can react through OnStartScroll, OnEndScroll and
 * OnUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public static class ListExtensions
    {
        public static T GetRandomItem<T>(this List<T> list)
        {
            // An empty list gives default(T) instead of throwing.
            return list.Count > 0 ? list[UnityEngine.Random.Range(0, list.Count)] : default(T);
        }

        public static T RemoveRandomItem<T>(this List<T> list)
        {
            if (list.Count > 0)
            {
                var obj = list[UnityEngine.Random.Range(0, list.Count)];
                // Remove deletes the first element equal to the picked one, so with duplicates an
                // earlier copy may be removed; the value returned is the same.
                list.Remove(obj);
                return obj;
            }

            return default(T);
        }
    }


    /// <summary>
    /// Это наше все для горизонтального скролла
    /// </summary>
    public class SoftClosingScroll : MonoBehaviour
    {
        public bool IsScrollActive = true;
        //Система Координат
        [SerializeField]
        protected tk2dCamera _camera;
        //Объект, который будет скроллится
        [SerializeField]
        protected GameObject _scrollableObject;
        [SerializeField]
        private int _elemsCount = 1;
        [SerializeField]
        protected float _offset;
        protected int _currentID;
        [SerializeField] 
        private float _scrollLenght;
        [SerializeField]
        private float _smoothScrollTime = 0.2f;
        [SerializeField]
        private LeanTweenType _moveModel;

        protected bool _isScrolling;
        private float _deltaPos;
        private Vector3 _startTouchPos;
        private Vector3 _currentTouchPos;
        private float _touchLenght;
        private float _timeOnTapBegin;
        private float _timeOnTapEnd;

        private Action InputMethod
        {
            get { return TouchInput; }
        }

        void Start()
        {
            InitStartPos();
        }

        protected virtual void InitStartPos()
        {
            // Derives the starting page from the current position. For example, x = -20 with
            // _offset = -10 gives page 2; Abs keeps the page non-negative whichever sign _offset
            // has.
            _currentID = Mathf.Abs(Mathf.RoundToInt(_scrollableObject.transform.localPosition.x / _offset));
        }

        void Update()
        {
            // Input and the subclass hook both pause while IsScrollActive is false.
            if (IsScrollActive)
            {
                InputMethod();
                OnUpdate();
            }
        }

        #region TouchInput

        private void TouchInput()
        {
            if (Input.touchCount > 0)
            {
                // Only the first touch is followed, and only when its fingerId is 0, so extra
                // fingers do not move the content.
                if (Input.GetTouch(0).fingerId == 0)
                {
                    Touch touch = Input.GetTouch(0);
                    _currentTouchPos = _camera.camera.ScreenToWorldPoint(touch.position);

                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            OnScrollStart();
                            break;
                        case TouchPhase.Moved:
                            OnScroll();
                            break;
                        case TouchPhase.Canceled:
                        case TouchPhase.Ended:
                            OnScrollEnd();
                            break;
                    }
                }
            }
        }

        void MouseInput()
        {
            _currentTouchPos = _camera.camera.ScreenToWorldPoint(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))
            {
                OnScrollStart();
            }

            if (Input.GetMouseButton(0))
            {
                OnScroll();
            }

            if (Input.GetMouseButtonUp(0))
            {
                OnScrollEnd();
            }
        }

        #endregion

        #region  privateMethods

        private void OnScrollStart()
        {
            // Cancelling any running snap tween lets the drag take over from wherever the object
            // currently is.
            LeanTween.cancel(_scrollableObject);
            _startTouchPos = _currentTouchPos;
            // The gap between finger and object is kept so that the object moves with the finger
            // without jumping to it.
            _deltaPos = _startTouchPos.x - _scrollableObject.transform.localPosition.x;
            _timeOnTapBegin = Time.time;
        }

        private void OnScroll()
        {
            // A 0.1 world-unit dead zone separates a tap from a drag. OnStartScroll fires once per
            // gesture, and _isScrolling is reset only when the tweened MoveToPos finishes.
            if (!_isScrolling && Mathf.Abs(_startTouchPos.x - _currentTouchPos.x) > 0.1f)
            {
                _isScrolling = true;
                OnStartScroll();
            }

            _scrollableObject.transform.localPosition = new Vector3(Mathf.Clamp(_currentTouchPos.x - _deltaPos, -_scrollLenght, 0f),
                _scrollableObject.transform.localPosition.y,
                _scrollableObject.transform.localPosition.z);

            if ((_currentTouchPos.x - _deltaPos > 0) || (_currentTouchPos.x - _deltaPos < _scrollLenght))
            {
                _deltaPos = _currentTouchPos.x - _scrollableObject.transform.localPosition.x;
            }
        }

        private void OnScrollEnd()
        {
            _deltaPos = 0;
            _timeOnTapEnd = Time.time;
            _touchLenght = Mathf.Abs(_currentTouchPos.x - _startTouchPos.x);


            // A leftward drag gives direction -1, and SmoothScrollOnOffset subtracts it, so page 2
            // becomes page 3.
            SmoothScrollOnOffset((_currentTouchPos.x - _startTouchPos.x) < 0 ? -1 : 1, false);
        }

        public void SmoothScrollOnOffset(int direction, bool isForcedScroll)
        {
            int newPos = _currentID;

            // Two tests decide whether the page changes. The first is average speed above 15 world
            // units per second; for example, 3 units in 0.1 s is 30. The second is a drag longer
            // than half the screen width. isForcedScroll skips both, and external calls reuse the
            // timing and length left by the last release.
            if (((_touchLenght / (_timeOnTapEnd - _timeOnTapBegin)) > 15f) ||
                ((_touchLenght > (_camera.ScreenExtents.width / 2)) || isForcedScroll))
            {
                // The clamp keeps the target within 0 to _elemsCount - 1, so a swipe past the last
                // page snaps back to it.
                newPos = Mathf.Clamp((_currentID - direction), 0, _elemsCount - 1);
            }

            MoveToPos(newPos, _smoothScrollTime);
        }
        #endregion

        public void MoveToPos(int newPos, float time, Action callback = null)
        {
            // The page is recorded before the tween starts, so a new gesture during the animation
            // already counts from the target page.
            _currentID = newPos;
            LeanTween.moveLocalX(_scrollableObject, (newPos*_offset), time).setOnComplete(() =>
            {
                // The callback runs only after _isScrolling has been cleared and OnEndScroll has
                // run.
                _isScrolling = false;
                OnEndScroll();
                if (callback != null)
                    callback();
            }).setEase(_moveModel);
        }

        public void MoveToPos(int newPos)
        {
            // Places the object instantly, with no tween; it does not change _isScrolling or call
            // OnEndScroll.
            _currentID = newPos;
            _scrollableObject.transform.localPosition = new Vector3(newPos*_offset,
                _scrollableObject.transform.localPosition.y,
                _scrollableObject.transform.localPosition.z);
        }

        protected virtual void OnStartScroll()
        {
        }

        protected virtual void OnEndScroll()
        {
        }

        protected virtual void OnUpdate()
        {
        }
    }
}
