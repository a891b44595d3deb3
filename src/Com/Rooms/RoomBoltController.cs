/*
 * Exposes bolt repositioning as a static call. Awake stores the instance in _self and
 * SetNewPosition forwards to GoToNewPosition on it, so Awake must have run first; a later instance
 * replaces an earlier one.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomBoltController : AbstractAddElement
    {
        #region PrivateFields

        private static RoomBoltController _self;

        #endregion

        #region PrivateMethodes

        private void Awake()
        {
            _self = this;
        }

        #endregion

        #region PublicMethodes

        public static void SetNewPosition()
        {
            _self.GoToNewPosition();        
        }

        #endregion
    }
}
