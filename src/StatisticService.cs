/*
 * Starts a Google Analytics session when the scene starts, and starts another when the app resumes
 * after more than 30 seconds paused.
 */
using System;
using UnityEngine;
using Assets.Scripts.Com;

public class StatisticService : SingletonMonoBehaviour<StatisticService>
{
    [SerializeField] private GoogleAnalyticsV4 componentAnalitycs;

    #region Unity
	
	// Use this for initialization
	private void Start ()
	{
	    componentAnalitycs.StartSession();
	}

    private DateTime timeOfPauseStarted;

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            timeOfPauseStarted = DateTime.Now;
        }
        else
        {
            // The field stays DateTime.MinValue until the first pause, so a resume with no earlier
            // pause starts no session. A 45-second pause starts a new session; a 20-second pause
            // does not.
            if (timeOfPauseStarted != DateTime.MinValue && (DateTime.Now - timeOfPauseStarted).TotalSeconds > 30)
            {
                componentAnalitycs.StartSession();
            }
       }
    }

    #endregion
}
