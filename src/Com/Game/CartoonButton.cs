/*
 * Button that asks a CartoonController in the scene to show its stored cartoon id, then logs a
 * cartoon-start event keyed by the current game's statistic parameter.
 */
using System.Collections.Generic;
using Assets.Scripts.Com;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class CartoonButton : Button
    {
        [SerializeField]
        private CartoonController _cartoon;

        private int _cartoonID;

        public void SetCartoon(int cartoonID)
        {
            _cartoonID = cartoonID;
            // Storing any id, valid or not, hides this button at once.
            gameObject.SetActive(false);
        }

        protected override void ButtonAction()
        {
            _cartoon.ShowCartoon(_cartoonID);

            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevelPlayCartoonPlay,
                new Dictionary<string, string>() { { StatisticEvents.GetStatisticParamKey(GameController.StatisticEventParam), "CartoonStart" } });
        }
    }
}
