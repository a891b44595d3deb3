/*
 * Shows achievement-received screens one at a time. The static entry point loads pending
 * achievements from AchiveDirectory into the registered instance's queue. ShowNextAchive dequeues
 * the head and starts a coroutine that unlocks it and builds its screen. The coroutine passes
 * ShowNextAchive to AchiveShow as a callback, so the next screen follows from there. An empty
 * queue runs the stored end callback.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Com.Achives;

using UnityEngine;

namespace Assets.Scripts.Com
{
    public class AchiveCheck : MonoBehaviour
    {
        private const string PathToAchiveRecievedScreen = "achiveRecieved";
        private const string AchivePlayState = "Play";

        /// <summary>
        /// Set in Awake; the static methods go through it, so an AchiveCheck must have awoken
        /// before CheckAchiveForRecieved is called.
        /// </summary>
        private static AchiveCheck _self;

        /// <summary>
        /// Replaced on every check, so only the latest caller's end callback runs when the queue
        /// empties.
        /// </summary>
        private static Action _endAchiveEvent;

        private Queue<AchiveData> _achiveForRecived = new Queue<AchiveData>();

        private void Awake()
        {
            _self = this;
        }

        public static void CheckAchiveForRecieved(Action noAchiveEvent = null, Action endAchiveEvent = null, bool isItem = false)
        {
            _endAchiveEvent = endAchiveEvent;
            _self._achiveForRecived.Clear();
            _self._achiveForRecived = new Queue<AchiveData>(AchiveDirectory.GetAchivesForRecived());
            // With nothing pending, only noAchiveEvent runs and the end callback does not.
            if (_self._achiveForRecived.Count > 0) _self.ShowNextAchive();
            else if (noAchiveEvent != null) noAchiveEvent();
        }

        public void ShowNextAchive()
        {
            if (_achiveForRecived.Count > 0)
            {
                StartCoroutine(ShowAchive(_achiveForRecived.Dequeue()));
				// Each achievement still queued behind the shown one is marked shown and unlocked
				// now, while its screen still waits.
				foreach(var achive in _self._achiveForRecived)
               	{
					AchiveDirectory.AchiveShowed(achive);
                	UnlockAchive(achive.GoogleAchiveId);
                }
            }
            else EndAchiveQueue();
        }

        private System.Collections.IEnumerator ShowAchive(AchiveData achive)
        {
			Debug.Log(achive.Achive+"|"+achive.AchivePrefsName);
			
            UnlockAchive(achive.GoogleAchiveId);

            // An empty prefab path or a failed load moves straight to ShowNextAchive, ending the
            // queue once it is empty.
            if (!string.IsNullOrEmpty(AchiveDirectory.GetAchivePrefabPath(achive.Achive)))
            {
                var achiveItemPrefab = Resources.Load(AchiveDirectory.GetAchivePrefabPath(achive.Achive));
                if (achiveItemPrefab != null)
                {
                    var screen = Instantiate(Resources.Load(PathToAchiveRecievedScreen)) as GameObject;
                    var achiveObj = screen.transform.GetChild(0).gameObject;
                    var item = Instantiate(achiveItemPrefab) as GameObject;
                    item.transform.parent = achiveObj.transform.FindChild("bg");
                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = new Vector3(0, 0, -0.1f);
                    // Init returns the rank string logged below and keeps ShowNextAchive for when
                    // this screen finishes.
                    var achiveRank = achiveObj.GetComponent<AchiveShow>().Init(achive, ShowNextAchive);
                    achiveObj.GetComponent<Animator>().SetTrigger(AchivePlayState);
                    SceneSoundManager.SoundPlayWithID("Achive_Recieved_Music", 0);
                    StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.Achives, new Dictionary<string, string> { { StatisticEvents.GetStatisticParamKey(achive.StatisticEventParam), achiveRank } });
                    yield return new WaitForSeconds(1);
                    SceneSoundManager.SoundPlayRandom("Achive_Recieved");
                    yield return new WaitForSeconds(1);
                    // The screen's collider comes on only after the two one-second waits.
                    achiveObj.collider.enabled = true;
                }
                else ShowNextAchive();
            }
            else ShowNextAchive();
        }

        static void EndAchiveQueue()
        {
            if (_endAchiveEvent != null)
                _endAchiveEvent();
        }

        private void UnlockAchive(string id)
        {
            if (!string.IsNullOrEmpty(id))
                AchiveGoogleManager.UnlockAchive(id);
        }
    }
}
