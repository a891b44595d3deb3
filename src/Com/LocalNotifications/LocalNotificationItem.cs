/*
 * Stores the text, delay, sound and badge of one local notification, and computes a fire time
 * pushed into the allowed hour window held by LocalNotificationManager.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com.LocalNotifications
{
    /// <summary>
    /// Локальная нотификация
    /// </summary>
    public class LocalNotificationItem
    {
        public string AlertAction;
        public string AlertBody;
        /// <summary>
        /// Delay in hours from now; FixNotificationTime adds it with AddHours.
        /// </summary>
        public double OnPassageOfTime;
        public string SoundName;
        public int BadgeNumber;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="alertAction"></param>
        /// <param name="alertBody"></param>
        /// <param name="onPassageOfTime"></param>
        /// <param name="soundName"></param>
        /// <param name="badgeNumber"></param>
        public LocalNotificationItem(string alertAction, string alertBody, double onPassageOfTime, string soundName, int badgeNumber)
        {
            AlertAction = alertAction;
            AlertBody = alertBody;
            OnPassageOfTime = onPassageOfTime;
            SoundName = soundName;
            BadgeNumber = badgeNumber;
        }

        public void RegisterNotification()
        {
            return;
        }

        /// <summary>
        /// Takes now plus the delay and shifts it into the window between MinHourTime and
        /// MaxHourTime, both read from the manager's static fields.
        /// </summary>
        private DateTime FixNotificationTime()
        {
            var eventTimeTemp = DateTime.Now.AddHours(OnPassageOfTime);

            // Too early: same day at MinHourTime sharp, e.g. 05:30 with a minimum of 9 becomes
            // 09:00.
            if (eventTimeTemp.Hour < LocalNotificationManager.MinHourTime)
                return new DateTime(eventTimeTemp.Year, eventTimeTemp.Month, eventTimeTemp.Day, LocalNotificationManager.MinHourTime, 0, 0);
            // Too late: next day at MinHourTime, e.g. 22:10 with a maximum of 21 becomes 09:00 the
            // following day; an hour equal to MaxHourTime passes, so 21:59 stays.
            if (eventTimeTemp.Hour > LocalNotificationManager.MaxHourTime)
                return new DateTime(eventTimeTemp.Year, eventTimeTemp.Month, eventTimeTemp.Day, LocalNotificationManager.MinHourTime, 0, 0).AddDays(1);

            return eventTimeTemp;
        }

        
    } 
}
