/*
 * Moves one scene element to a randomly chosen waypoint, reparenting it there with zeroed local
 * position and rotation, and remembers the chosen index so the next call picks a different
 * waypoint; subclasses call GoToNewPosition whenever they want the element moved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public abstract class AbstractAddElement : MonoBehaviour
    {       
        #region SerializeFields

        [SerializeField]
        private Transform _element;

        [SerializeField]
        private List<Transform> _elementWPs;
        

        #endregion

        #region PrivateFields

        private int _oldPositionID = -1;

        #endregion

        #region PrivateMethodes

        protected void GoToNewPosition()
        {
            int positionID;

            // Redraws until the index differs from the previous one; _oldPositionID starts at -1,
            // so the first draw always passes.
            do
            {
                positionID = Random.Range(0, _elementWPs.Count);
            } while (positionID == _oldPositionID);

            _element.parent = _elementWPs[positionID];

            _element.localPosition = Vector3.zero;
            _element.localRotation = Quaternion.Euler(Vector3.zero);
            _oldPositionID = positionID;
        }
        

        #endregion
    }
}
