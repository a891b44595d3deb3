/*
 * Plays the cartoon tied to a room item: Start caches the item's cartoon id, and each press shows
 * that cartoon through the assigned controller and logs a statistics event keyed by the item's
 * statistic parameter, marking the start as coming from the achievement scene.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
    public class AchiveSceneCartoonButton : Button
    {
        [SerializeField] private CartoonController _cartoon;
        [SerializeField] private Enums.ItemType _item;
        private int _cartoonID;

        private void Start()
        {
            _cartoonID = RoomItems.FindItemViaEnum(_item).CartoonID;
            //fix for animator override in unity 4.2.1
            this.gameObject.SetActive(false);
        }

        protected override void ButtonAction()
        {
            _cartoon.ShowCartoon(_cartoonID);

            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevelPlayCartoonPlay,
                new Dictionary<string, string>
                {
                    {
                        StatisticEvents.GetStatisticParamKey(RoomItems.FindItemViaEnum(_item).StatisticEventParam),
                        "CartoonStartInAchiveScene"
                    }
                });
        }
    }
}
