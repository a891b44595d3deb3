/*
 * Turns the clock hands to the device's local time, rotating them only when the hour or minute
 * changes.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Rooms.BedRoom
{
    public
    class Clocks : MonoBehaviour
    {
        private const float MinuteStep = 6f;
        private const float HourStep = 30f;

        [SerializeField]
        private Transform _minutes;
        [SerializeField]
        private Transform _hour;

        /// <summary>
        /// -1 never equals a real hour, so the first Update always sets the hands.
        /// </summary>
        private int _nowHour = -1;
        private int _nowMinute;

        private void Update()
        {
            SetRealTime();
        }

        private void SetRealTime()
        {
            DateTime now = DateTime.Now;
            if (_nowHour != now.Hour || _nowMinute != now.Minute)
            {
                _nowHour = now.Hour;
                _nowMinute = now.Minute;

                // Decreasing angles turn clockwise. At 3:30 the hour hand is 360 - 90 - 15 = 255
                // and the minute hand 360 - 180 = 180; hours 13 to 23 give angles below zero,
                // which land on the same positions as 1 to 11.
                _hour.rotation = Quaternion.Euler(0, 0, 360 - (HourStep * _nowHour) - ArrowOffset(_nowMinute)); //с учетом минут, ага
                _minutes.rotation = Quaternion.Euler(0, 0, 360 - (MinuteStep * _nowMinute));
            }
        }

        /// <summary>
        /// Moves the hour hand 0.5° per minute between hour marks: 30° · minutes / 60.
        /// </summary>
        private float ArrowOffset(float cMinutes)
        {
            var offset = (HourStep * cMinutes) / 60;
            return offset;
        }
    }
}
