/*
 * Describes one room item and keeps its persistent state in PlayerPrefs under keys built from
 * Name. The broken flag is stored under Name itself, and the breakage chance and lock state under
 * suffixed keys, so items sharing a Name share all of this state.
 */
namespace Assets.Scripts.Com.Scenes
{
	using UnityEngine;

	public class RoomItem
	{
		private const string ChanceOfBreakagePrefsNamePostfix = "_ChanceOfBreakage";
		private const string UnlockedPrefsNamePostfix = "_Unlocked";

		private const int UnlockState = 0;
		private const int LockState = 1;
		public bool IsActive;
		public Enums.Level Level;
		public Enums.ItemType Item;
		public string Name;
		public bool Broken;
		public string ResourcesPath;
		public Enums.Achives Achive;
		public int CartoonID;
		public StatisticEvents.StatisticEventParams StatisticEventParam;
		public bool DefaultIsLocked;

		public RoomItem(bool isActive, Enums.Level level, Enums.ItemType item, string name,
			string resourcesPath, Enums.Achives achive, int cartoonID, StatisticEvents.StatisticEventParams statisticEventParam, bool defaultIsLocked)
		{
			IsActive = isActive;
			Level = level;
			Item = item;
			Name = name;
			// Broken is read once at construction. SetItemState keeps the field and the pref in
			// step afterwards.
			Broken = PlayerPrefs.GetInt(Name, 0) != 0;
			ResourcesPath = resourcesPath;
			Achive = achive;
			CartoonID = cartoonID;
			StatisticEventParam = statisticEventParam;
			// Writes 0 only when the key is absent, so a saved chance survives re-creating the
			// item.
			if (!PlayerPrefs.HasKey(Name + ChanceOfBreakagePrefsNamePostfix))
				ChanceOfBreakage = 0;
			DefaultIsLocked = defaultIsLocked;
		}

		public int ChanceOfBreakage
		{
			get
			{
				return PlayerPrefs.GetInt(Name + ChanceOfBreakagePrefsNamePostfix, 0);
			}
			set
			{
				PlayerPrefs.SetInt(Name + ChanceOfBreakagePrefsNamePostfix, value);
			}
		}

		public bool IsLocked
		{
			get
			{
				// A value of 1 means locked, despite the key's suffix. With no saved key,
				// DefaultIsLocked decides.
				bool result = PlayerPrefs.GetInt(Name + UnlockedPrefsNamePostfix, DefaultIsLocked ? LockState : UnlockState) == LockState ? true : false;
				return result;
			}
			set
			{
				PlayerPrefs.SetInt(Name + UnlockedPrefsNamePostfix, value ? LockState : UnlockState);
			}
		}

		/// <summary>
		/// Updates the field and the pref together, storing true as 1.
		/// </summary>
		public void SetItemState(bool state)
		{
			Broken = state;
			PlayerPrefs.SetInt(Name, state ? 1 : 0);
		}
	}
}
