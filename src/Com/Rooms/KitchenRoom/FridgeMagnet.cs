/*
 * A fridge magnet that, when tapped, gives back its waypoint and slides to a random free one
 * handed out by FridgeMagnetController. The controller must call SetStartParams before any tap,
 * since StartAnim uses the waypoint and controller it sets.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.KitchenRoom
{
    public class FridgeMagnet : InteractiveObject
    {
        private Transform _selfTransform;
        private Transform _wp;
        private float _moveTime;
        private FridgeMagnetController _magnetsController;

        protected override void Awake()
        {
            base.Awake();

            _selfTransform = transform;
        }

        /// <summary>
        /// Parents the magnet to its waypoint and zeroes its local position; the world-position
        /// line below puts it in that same place.
        /// </summary>
        public void SetStartParams(Transform wp, float moveTime, FridgeMagnetController magnetsController)
        {
            _wp = wp;
            transform.parent = _wp;
            transform.localPosition = Vector3.zero;

            _moveTime = moveTime;
            _magnetsController = magnetsController;

            _selfTransform.position = wp.position;
        }

        protected override void StartAnim()
        {
            // Frees the old waypoint before taking a new one, so the pool is never empty even when
            // every waypoint is occupied; the magnet may therefore draw the one it just left and
            // stay put.
            _magnetsController.AddFreeWP(_wp);
            _wp = _magnetsController.GetRandomFreeWP();

            // Reparented first, then tweened to local zero, so it travels from its old spot to the
            // new waypoint's origin.
            transform.parent = _wp; 

            iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "time", _moveTime, "easetype", iTween.EaseType.easeInOutQuad));
        }
    }
}
