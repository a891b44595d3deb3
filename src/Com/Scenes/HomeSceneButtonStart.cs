using System;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.Rooms;
using Object = UnityEngine.Object;
using Random = System.Random;

namespace Assets.Scripts.Com.Scenes
{
    public class HomeSceneButtonStart : Button
    {
        protected override void ButtonAction()
        {
            GlobalConsts.FromSide = Enums.FromSide.rigth;

            // Once the tutorial is over (phase none), a random opened room loads, with LivingRoom
            // as the fallback when none is opened. In any other phase the kitchen always loads.
            if (FixicsStartTutorial.CurrentPhase == FixicsStartTutorial.TutorialPhase.none)
            {
                var roomData = RoomDataDictionary.GetRandomOpenedRoom();
                Enums.Level nextLevel;

                if (roomData != null)
                {
                    nextLevel = roomData.Room;
                }
                else
                {
                    nextLevel = Enums.Level.LivingRoom;
                }
                LevelChanger.Instance.StartLoadLevel(nextLevel, true, false);
            }
            else
            {
                LevelChanger.Instance.StartLoadLevel(Enums.Level.KitchenRoom, true, false);
            }

        }
    }
}
