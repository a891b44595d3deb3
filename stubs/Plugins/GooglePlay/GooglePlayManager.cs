// Stand-in for the Google Play Games plug-in's achievements: increments and unlocks are kept in memory, come back
// from LoadAchievements, and the achievements screen prints them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GP_AchievementState { STATE_REVEALED, STATE_UNLOCKED }

public class GPAchievement
{
	public string id, name;
	public GP_AchievementState state;
	public int currentSteps;
}

public class GooglePlayResult
{
	public bool isSuccess;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionAchievementsLoaded;

	public readonly Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();

	GPAchievement Get(string id)
	{
		GPAchievement a;
		if (!achievements.TryGetValue(id, out a))
		{
			achievements[id] = a = new GPAchievement { id = id, name = id };
		}
		return a;
	}

	/// <summary>
	/// Steps only add up here; unlike Play Games, reaching an achievement's step total never
	/// unlocks it.
	/// </summary>
	public void IncrementAchievementById(string id, int steps)
	{
		Get(id).currentSteps += steps;
	}

	public void UnlockAchievementById(string id)
	{
		Get(id).state = GP_AchievementState.STATE_UNLOCKED;
	}

	/// <summary>
	/// Reports success at once with no server round trip.
	/// </summary>
	public void LoadAchievements()
	{
		if (ActionAchievementsLoaded != null)
		{
			ActionAchievementsLoaded(new GooglePlayResult { isSuccess = true });
		}
	}

	public void ShowAchievementsUI()
	{
		if (achievements.Count == 0)
		{
			EngineHost.Report("[achievements] none");
		}
		foreach (var a in achievements.Values)
		{
			EngineHost.Report("[achievements] " + a.id + (a.state == GP_AchievementState.STATE_UNLOCKED ? " unlocked" : " locked") + " steps=" + a.currentSteps);
		}
	}
}
