/*
 * Base behaviour for a character that appears, stays for a while and then hides. FixicStart
 * triggers the ShowFixic hook only when no AchiveShow exists and no popup is open. A subclass then
 * calls ShowedFixic, which raises ShowedFixicEvent and schedules FixicEnd after _hideFixicDelay
 * seconds. FixicEnd runs the HideFixic hook once per show, and any touch or left click in Update
 * ends the show early.
 */
using Assets.Scripts.Com.Achives;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class AbstractСharacterCamera : MonoBehaviour
    {
        [SerializeField] protected GameObject _fixico;

        private bool _isShowed;

        protected float _hideFixicDelay = 3f;

        protected virtual void Start()
        {
        }

        protected void FixicStart()
        {
            if (FindObjectOfType<AchiveShow>() == null && !PopupManager.IsPopupOpened)
            {
                ShowFixic();
            }
        }

        protected virtual void ShowFixic()
        {
        }

        protected void ShowedFixic()
        {
            _isShowed = true;
            ShowedFixicEvent();

            CancelInvoke("FixicEnd");
            // Invoke finds FixicEnd by name, so renaming that method silently stops the timed
            // hide. The CancelInvoke just above keeps only one hide pending when ShowedFixic runs
            // again.
            Invoke("FixicEnd",_hideFixicDelay);
        }

        protected void FixicEnd()
        {
            if(!_isShowed)
            {
                return;
            }
            _isShowed = false;
            HideFixic();
        }

        protected virtual void HideFixic()
        {
        }

        private void Update()
        {
            AddUpdate();

            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
            {
                if (_isShowed)
                {
                    FixicEnd();
                }
            }
        }

        protected virtual void AddUpdate()
        {
        }

        protected virtual void ShowedFixicEvent()
        {
        }
    }
}
