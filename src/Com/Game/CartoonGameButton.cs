/*
 * Cartoon button that keeps the empty base Init, so it plays whatever id SetCartoon gave it. After
 * playing, it logs a cartoon-start event keyed by the current game's statistic parameter.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Game;
using UnityEngine;
using Assets.Scripts.Com.Cartoon;

namespace Assets.Scripts.Com.Game
{
    public class CartoonGameButton : CartoonAbstractButton
    {
        protected override void OnMoveShow()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.GameLevelPlayCartoonPlay,
                new Dictionary<string, string>() { { StatisticEvents.GetStatisticParamKey(GameController.StatisticEventParam), "CartoonStart" } });
        }
    }
}
