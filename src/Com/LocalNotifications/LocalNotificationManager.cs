/*
 * Keeps one persistent manager that copies its inspector hour window into static fields that
 * LocalNotificationItem reads. After each scene load it refreshes notifications: it cancels all of
 * them first, then asks LocalNotificationDictionary to register its full list again. Because the
 * object survives scene loads, this refresh repeats on every later level change.
 */
using System.Collections;
using UnityEngine;
using Assets.Scripts.Com;

namespace Assets.Scripts.Com.LocalNotifications
{
    /// <summary>
    /// Менеджер локальных нотификаций
    /// </summary>
    public class LocalNotificationManager : MonoBehaviour
    {
        //Время включения нотификаций
        [SerializeField] private int _minHourTime;

        //Время отключения нотификаций
        [SerializeField] private int _maxHourTime;

        /// <summary>
        /// Static copies of the inspector hours, set in Awake so that LocalNotificationItem can
        /// read them without an instance; they stay 0 until the first instance wakes.
        /// </summary>
        public static int MinHourTime;
        public static int MaxHourTime;

        private static LocalNotificationManager _instance;

        private void Awake()
        {
            // A second copy, e.g. from reloading the scene that holds it, destroys itself, so only
            // the first instance survives and its hours are kept.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }
            _instance = this;

            // Surviving scene loads is what lets OnLevelWasLoaded fire for every later level.
            DontDestroyOnLoad(gameObject);

            MinHourTime = _minHourTime;
            MaxHourTime = _maxHourTime;
        }

        private void OnEnable()
        {
            return;
        }

        private void OnDisable()
        {
            return;
        }
        



        /// <summary>
        /// Обновить все локальные нотиикации
        /// </summary>
        public static void RefreshLocalNotification()
        {
            // Order: cancel everything first, then register the dictionary's whole list again.
            CancelAllNotification();

            LocalNotificationDictionary.RegisterNotifications();
        }

        public static void CancelAllNotification()
        {
            return;
        }

        /// <summary>
        /// Unity calls this by name after each scene load, so renaming it stops the refresh.
        /// </summary>
        private void OnLevelWasLoaded(int levelId)
        {
            RefreshLocalNotification();
        }


        #region Start Event


        private void ReceivedAtLaunchEvent(IDictionary notification)
        {
            Debug.Log("Received At Launch Event");

        }
        #endregion

        #region Notification


        private void ReceivedEvent(IDictionary notification)
        {
            Debug.Log("Received Event");

        }

        #endregion

  }
}
