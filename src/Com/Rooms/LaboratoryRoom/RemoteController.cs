/*
 * Handles a tap on the remote: it starts the robot hand animation, drops the remote to local Y -18
 * over one second and disables its collider, so it cannot be tapped again until RobohandController
 * re-enables it.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class RemoteController : InteractiveObject
    {
        #region SerializeFields

        [SerializeField]
        private RobohandController _robohand;

        #endregion

        #region PrivateFields

        private bool isTapped;

        #endregion

        #region Methodes

        protected override void StartAnim()
        {            
            _robohand.HandAnim();     
            LeanTween.moveLocalY(gameObject, -18, 1f)
                .setEase(LeanTweenType.easeInBack);
            collider.enabled = false;
        }
        #endregion
    }
}
