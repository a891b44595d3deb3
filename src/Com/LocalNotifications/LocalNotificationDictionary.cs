/*
 * Holds a fixed static list of notification items and registers each one in turn when
 * RegisterNotifications is called. LocalNotificationManager calls it right after cancelling all
 * notifications.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Com.LocalNotifications
{
    /// <summary>
    /// Словарь локальных нотификаций
    /// </summary>
    public class LocalNotificationDictionary
    {
        /// <summary>
        /// The four entries share text and sound and differ only in delay hours (1, 8, 24, 72) and
        /// badge number (1 to 4).
        /// </summary>
        private static List<LocalNotificationItem> _notifications = new List<LocalNotificationItem>()
        {
            new LocalNotificationItem("Фиксики Мастера", "У нас поломка!", 1, "localNotification.caf", 1), 
            new LocalNotificationItem("Фиксики Мастера", "У нас поломка!", 8, "localNotification.caf", 2), 
            new LocalNotificationItem("Фиксики Мастера", "У нас поломка!", 24, "localNotification.caf", 3),
            new LocalNotificationItem("Фиксики Мастера", "У нас поломка!", 72, "localNotification.caf", 4)
        };


        /// <summary>
        /// Регистрирует локальные нотификации
        /// </summary>
        public static void RegisterNotifications()
        {
            _notifications.ForEach(a => a.RegisterNotification());
        }
    } 
}
