/*
 * Spider that drops in on request and retreats when tapped. Show stores the caller's callback,
 * plays the appearance sound, enables the collider and moves the spider to local Y 0.73. A tap
 * disables the collider, calls that callback, counts the spider achievement, updates SpiderCounter
 * and moves the spider back to Y 0.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Achives;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomSpider : Button
    {
        #region PrivateFields

        private Action _controllerCallBack;

        #endregion

        #region ProtectedMethodes

        protected override void ButtonPressed()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.RoomInteractive,
                new Dictionary<string, string>
                {
                    {StatisticEvents.GetStatisticParamKey(StatisticEvents.StatisticEventParams.RoomSpider), "Tap"}
                });


            SceneSoundManager.SoundPlayWithID("Spider", 1);
            collider.enabled = false;
            // Relies on Show having run first, since only Show stores this callback.
            _controllerCallBack();
            AchiveDirectory.AchivePlusOne(Enums.Achives.Spider);
            SpiderCounter.UpdateLabel();
            AchiveCheck.CheckAchiveForRecieved();
            // The retreat is faster, at 0.3 seconds with easeInBack, than the one-second linear
            // appearance.
            MoveSpiderToY(0f, 0.3f, iTween.EaseType.easeInBack);
        }

        #endregion

        #region PrivateMethodes

        #endregion

        #region PublicMethodes

        public void Show(Action callBack)
        {
            SceneSoundManager.SoundPlayWithID("Spider", 0);
            _controllerCallBack = callBack;
            collider.enabled = true;
            MoveSpiderToY(0.73f, 1f, iTween.EaseType.linear);
        }

        private void MoveSpiderToY(float coordY, float time, iTween.EaseType easeType)
        {
            // Moves in local space along Y only, leaving X and Z untouched.
            iTween.MoveTo(gameObject,
                iTween.Hash("y", coordY, "islocal", true, "time", time, "easetype", easeType));
        }

        #endregion
    }
}
