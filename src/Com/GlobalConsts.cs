/*
 * Holds static settings shared across scenes, plus two values backed by PlayerPrefs: the sound
 * on/off switch and the repaired-item count that drives laboratory unlock progress.
 */
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com
{
	public class GlobalConsts
	{
		public const string BATTERY_DATA = "AppCache/Battery.cfg";
		public const string BATTERY_ITEM_TAG = "BatteryPoint";
		public const string BATTERY_END_POINT_TAG = "BatteryEndofPath";
		public static bool LoadWithDoors = false;
		public static float MinCameraDeltaX = 0.35f;
		public static Enums.ItemType ItemForGameLevel;
		public static Enums.Level LevelForBackFromGame;
		public static bool LoadWithBrokenItem = false;
		public static Enums.FromSide FromSide;
		public static bool IsTutorOvenEnd;

		#region Sound
		private const string SoundStatePrefs = "SOUND_STATE";
		public static bool SoundState
		{
			get
			{
				// The value is stored inverted: 0 means sound on, so a missing key leaves sound
				// enabled.
				return PlayerPrefs.GetInt(SoundStatePrefs, 0) == 0;
			}
			set
			{
				// The setter writes the pref and applies the volume at once, so callers need no
				// extra step.
				if (value)
				{
					PlayerPrefs.SetInt(SoundStatePrefs, 0);
					AudioListener.volume = 1f;
				}
				else
				{
					PlayerPrefs.SetInt(SoundStatePrefs, 1);
					AudioListener.volume = 0f;
				}
			}
		}

		/// <summary>
		/// Reapplies the saved state to AudioListener without writing prefs.
		/// </summary>
		public static void SoundStateUpdate()
		{
			AudioListener.volume = SoundState ? 1 : 0;
		}
		#endregion

		#region Repaired Items Counter

		private const string RepairedItemsCountPrefs = "REPAIRED_ITEMS_COUNT_0";
		public static int CountRepairedToUnlockLaboratory
		{
			get
			{
				return PlayerPrefs.GetInt(RepairedItemsCountPrefs, 0);
			}
			set
			{
				PlayerPrefs.SetInt(RepairedItemsCountPrefs, value);
			}
		}

		public const int NeededCountRepairedToUnlockLaboratory = 50;

		public static float UnlockLaboratoryProgress
		{
			get
			{
				// Divides the count by 50, rounds to two decimals and clamps to 0..1. For example,
				// 37 gives 0.74, and 60 gives 1.2, which is clamped to 1.
				float progress = (float)System.Math.Round(CountRepairedToUnlockLaboratory / (float)NeededCountRepairedToUnlockLaboratory, 2);
				progress = Mathf.Clamp(progress, 0, 1);
				return progress;
			}
		}

		#endregion
	}
}
