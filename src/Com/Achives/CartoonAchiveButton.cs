/*
 * Cartoon button for the achievements scene whose cartoon is chosen by an item type set in the
 * inspector. Pressing it plays that item's cartoon, then logs a play event tagged as started from
 * the achievements scene.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Game;
using UnityEngine;
using Assets.Scripts.Com.Cartoon;
using Assets.Scripts.Com.Scenes;

namespace Assets.Scripts.Com.Achives
{
    public class CartoonAchiveButton : CartoonAbstractButton
    {
        [SerializeField]
        private Enums.ItemType _item;

        protected override void Init()
        {
            // An item whose CartoonID is -1 hides this button through SetCartoon.
            SetCartoon(RoomItems.FindItemViaEnum(_item).CartoonID);
        }


        protected override void OnMoveShow()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevelPlayCartoonPlay,
                new Dictionary<string, string>() { { StatisticEvents.GetStatisticParamKey(RoomItems.FindItemViaEnum(_item).StatisticEventParam), "CartoonStartInAchiveScene" } });
        }
    }
}
