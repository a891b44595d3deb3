/*
 * Drives the robot hand and its remote. Tapping the hand slides the remote into view, lights its
 * lamp and enables the remote's collider; tapping the remote calls HandAnim, which plays the hand
 * animation, spawns flask smoke and, six seconds later, turns the lamp off and clears _isShow so
 * the remote can be shown again.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class RobohandController : RoomItem_scene
    {
        #region SerializeFields

        [SerializeField]
        private RemoteController _remote;

        [SerializeField]
        private Renderer _remoteLamp;

        [SerializeField]
        private GameObject _flaskSmoke;

        [SerializeField]
        private Transform _flaskSmokeWP;

        #endregion

        #region PrivateFields

        private bool _isShow;

        #endregion

        #region Methodes

        protected override void StartAnim()
        {
            // _isShow stays set from this tap until AnimateHand finishes, so repeated taps cannot
            // restart the slide.
            if (!_isShow)
            {
                _isShow = true;
                StartCoroutine(ShowRemote());
            }
        }

        private IEnumerator ShowRemote()
        {
            LeanTween.moveLocalY(_remote.gameObject, -10.5f, .5f)
                .setEase(LeanTweenType.easeOutBack);
            // Waits out the half-second slide before the remote becomes tappable.
            yield return new WaitForSeconds(0.5f);
            _remoteLamp.enabled = true;
            _remote.collider.enabled = true;
        }

        public void HandAnim()
        {
            StartCoroutine(AnimateHand());
        }

        private IEnumerator AnimateHand()
        {
            _animator.SetTrigger(AnimatorTriggerName);
            yield return new WaitForSeconds(1.5f);

            // Spawned at the waypoint, tilted 90 degrees about X, and parented to it so it follows
            // the waypoint.
            var flaskSmoke = Instantiate(_flaskSmoke, _flaskSmokeWP.position, Quaternion.Euler(new Vector3(90, 0, 0))) as GameObject;
            flaskSmoke.transform.parent = _flaskSmokeWP;
            yield return new WaitForSeconds(4.5f);
            // Reached 1.5 + 4.5 = 6 seconds after HandAnim; only after this can StartAnim show the
            // remote again.
            _isShow = false;
            _remoteLamp.enabled = false;
        }

        #endregion

    }
}
