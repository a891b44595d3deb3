/*
 * Static helpers that link local achievement progress to Google Play Games achievements; each does
 * nothing unless the Google Play connection is in the connected state. Increment and unlock pass
 * an achievement id on to GooglePlayManager. CheckRecivedAchive runs a sync while the
 * IS_FIRST_START_ACHIVES flag is unset. It loads the player's achievements and, on success, copies
 * every unlocked one into local PlayerPrefs at its first-rank required count, then sets the flag
 * so the sync stops.
 */
using static Assets.Scripts.Com.Enums;
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
    public class AchiveGoogleManager : MonoBehaviour {
        private const string IsFirstStartAchives = "IS_FIRST_START_ACHIVES";

        private static bool _isConnected
        {
            get { 
                return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
            }
        }

        public static void AchiveInc(string id)
        {
            if (_isConnected && !string.IsNullOrEmpty(id))
            {
                GooglePlayManager.instance.IncrementAchievementById(id, 1);
            }
        }
        
        public static void CheckRecivedAchive()
        {
            if (_isConnected)
            {
                if (PlayerPrefs.GetInt(IsFirstStartAchives, 0) == 0)
                {
                    GooglePlayManager.ActionAchievementsLoaded += AchievementsLoaded;
                    GooglePlayManager.instance.LoadAchievements();
                }
            }
        }

        static void AchievementsLoaded(GooglePlayResult result) {
            if (result.isSuccess && PlayerPrefs.GetInt(IsFirstStartAchives, 0) == 0)
            {
                // The flag is set only after a successful load, so a failed load leaves the sync
                // to be retried on the next call.
                PlayerPrefs.SetInt(IsFirstStartAchives, 1);
                foreach (var achive in GooglePlayManager.instance.achievements)
                {
                    Debug.Log("name = " + achive.Value.name);
                    Debug.Log("state = " + achive.Value.state);
                    if (achive.Value.state == GP_AchievementState.STATE_UNLOCKED)
                    {
                        var achiveData = AchiveDirectory.FindAchiveViaGoggleAchiveId(achive.Value.id);
                        // The Google id is matched through AchiveDirectory, and the rank-1
                        // required count is stored as that achievement's local progress.
                        PlayerPrefs.SetInt(achiveData.AchivePrefsName, achiveData.RequiredCount.AchiveRank1);
                        Debug.Log("currentSteps = " + achive.Value.currentSteps);
                    }
                }
            }
             
        }

        public static void UnlockAchive(string id)
        {
            if (_isConnected)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    GooglePlayManager.instance.UnlockAchievementById(id);
                }
            }
        }
    }
}
