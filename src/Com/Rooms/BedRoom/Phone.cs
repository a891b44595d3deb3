/*
 * Shakes the phone on interaction by jittering a child transform for _time seconds.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.BedRoom
{
    public class Phone : RoomItem_scene
    {
        [SerializeField] private float _shakeRate = 0.03f;

        [SerializeField] private Transform _shakeTransform;
        [SerializeField] private float _time = 2f;

        protected override void StartAnim()
        {
            // Every 0.05 s the child gets a new random offset; with the default 2 s that is about
            // 40 jitters. Each offset lies within ±_shakeRate on x and y and replaces the previous
            // one rather than adding to it.
            InvokeRepeating("ShakePhone", 0f, 0.05f);
            Invoke("StopShakePhone", _time);
        }

        private void ShakePhone()
        {
            _shakeTransform.localPosition = new Vector3(Random.Range(-_shakeRate, _shakeRate), Random.Range(-_shakeRate, _shakeRate), 0f);

        }

        private void StopShakePhone()
        {
            CancelInvoke("ShakePhone");
        }
    
    }
}
