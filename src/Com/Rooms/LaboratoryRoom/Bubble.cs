/*
 * Sends a group of bubble objects along a waypoint path one after another. FlowBubble starts one
 * coroutine per bubble, each delayed DelayTime more than the previous; each bubble moves along the
 * path's local positions over MoveTime and then jumps back to the first bubble's start position.
 * _isShow blocks a new run until StopIsShow's timer clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class Bubble : MonoBehaviour
    {
        public float MoveTime;
        public float DelayTime;

        public List<GameObject> BubbleObjects = new List<GameObject>();
        [SerializeField] private List<Transform> _bubblePathWP = new List<Transform>();

        /// <summary>
        /// Time from the first start to the last bubble's finish plus one extra DelayTime: 3
        /// bubbles with delay 0.5 and move 2 give 0.5·3 + 2 = 3.5, while the last one finishes at
        /// 3.0.
        /// </summary>
        private float _fullMoveTime
        {
            get { return DelayTime*BubbleObjects.Count + MoveTime; }
        }

        private bool _isShow;
        private Vector3 _startBubblePos;

        /// <summary>
        /// Rebuilt from the waypoints on every read, so moving a waypoint changes the next bubble's
        /// path.
        /// </summary>
        private Vector3[] _bubblePath
        {
            get
            {
                var path = new List<Vector3>();
                _bubblePathWP.ForEach(a => path.Add(a.localPosition));
                return path.ToArray();
            }
        }

        private Vector3[] _bubblePathGlobal
        {
            get
            {
                var path = new List<Vector3>();
                _bubblePathWP.ForEach(a => path.Add(a.position));
                return path.ToArray();
            }
        }

        private void Start()
        {
            // Every bubble returns to this spot after its run, so all bubbles are expected to
            // share the first one's start position. Needs at least one bubble.
            _startBubblePos = BubbleObjects[0].transform.localPosition;
        }

        public void FlowBubble()
        {
            if (!_isShow)
            {
                _isShow = true;

                for (var bubleId = 0; bubleId <= BubbleObjects.Count - 1; bubleId++)
                {
                    // Bubble i starts after DelayTime·i: with delay 0.5 the starts are 0, 0.5 and
                    // 1.0.
                    StartCoroutine(FlowingBubble(BubbleObjects[bubleId], DelayTime*bubleId));
                }
            }
        }

        private IEnumerator FlowingBubble(GameObject element, float delay)
        {
            yield return new WaitForSeconds(delay);

            LeanTween.moveLocal(element, _bubblePath, MoveTime);

            yield return new WaitForSeconds(MoveTime);
            element.transform.localPosition = _startBubblePos;
        }

        /// <summary>
        /// Releases the _isShow lock after time seconds; FlowBubble ignores calls until then.
        /// </summary>
        public void StopIsShow(float time)
        {
            StartCoroutine(IsShowOff(time));
        }


        private IEnumerator IsShowOff(float time)
        {
            yield return  new WaitForSeconds(time);
            _isShow = false;
        }

        private void OnDrawGizmos()
        {
        }
    }
}
