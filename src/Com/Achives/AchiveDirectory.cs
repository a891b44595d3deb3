/*
 * Keeps a static table of achievement definitions, built lazily, and stores each achievement's
 * progress in PlayerPrefs under that definition's prefs name. Lookups go through Init, so the
 * table is filled on first use. AchivePlusOne bumps a counter and reports the increment to
 * AchiveGoogleManager. When the new count lands exactly on a rank threshold, it also writes a
 * pending-rank marker under the prefs name plus "ForResived". GetAchivesForRecived lists the
 * entries with a pending marker and AchiveShowed clears it. ReparedItemPlusOne feeds the four
 * Fixik rank counters, and each increment also rechecks whether every item achievement has been
 * earned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Achives
{
	public class AchiveDirectory
	{
		public const string AchiveMedalTag = "AchivementMedal";
		/// <summary>
		/// The sprite indices are not in rank order: bronze is 1 and silver is 2.
		/// </summary>
		public const int GoldMedalSpriteID = 0;
		public const int SilverMedalSpriteID = 2;
		public const int BronzeMedalSpriteID = 1;

		/// <summary>
		/// Entries stay in insertion order and Find returns the first match, so the order decides
		/// which entry wins when two share a key. Only Init adds to the list, and nothing removes
		/// from it.
		/// </summary>
		private static List<AchiveData> _achives = new List<AchiveData>();

		/// <summary>
		/// Set to true at the start of Init and never reset, so the table is built only once per
		/// run.
		/// </summary>
		private static bool _isInit = false;

		/// <summary>
		/// Fills the table on the first call and does nothing afterwards. Each entry bundles the
		/// enum value, prefs key, prefab path, thresholds, localization and statistics keys, and
		/// Google id that the methods below read back.
		/// </summary>
		private static void Init()
		{
			if (!_isInit)
			{
				_isInit = true;

				// One shared instance with thresholds 1, 3, 5 and 10, passed to most of the device
				// entries below, so those entries rank up at identical counts.
				AchiveRequirements itemRankedAchive = new AchiveRequirements(1, 3, 5, 10);
				// The first threshold is 1 and the other three sit at 9999999, so a counter rests
				// at rank 1 unless it climbs to that value.
				AchiveRequirements notRankedAchive = new AchiveRequirements(1, 9999999, 9999999, 9999999);

				// The four Fixik entries advance together through ReparedItemPlusOne. Each has one
				// reachable threshold (3, 10, 30 or 50) and 999999 for the rest.
				_achives.Add(new AchiveData(Enums.Achives.FixikRank1, false, "FixikRank1", "Achives/Common/FixikRank1", new AchiveRequirements(3, 999999, 999999, 999999), LocalizationKey.AchiveFixikRank1, StatisticEvents.StatisticEventParams.AchiveFixikRank1, "ACHIEVEMENT_ID_FIXIK_RANK1"));
				_achives.Add(new AchiveData(Enums.Achives.FixikRank2, false, "FixikRank2", "Achives/Common/FixikRank2", new AchiveRequirements(10, 999999, 999999, 999999), LocalizationKey.AchiveFixikRank2, StatisticEvents.StatisticEventParams.AchiveFixikRank2, "ACHIEVEMENT_ID_FIXIK_RANK2"));
				_achives.Add(new AchiveData(Enums.Achives.FixikRank3, false, "FixikRank3", "Achives/Common/FixikRank3", new AchiveRequirements(30, 999999, 999999, 999999), LocalizationKey.AchiveFixikRank3, StatisticEvents.StatisticEventParams.AchiveFixikRank3, "ACHIEVEMENT_ID_FIXIK_RANK3"));
				_achives.Add(new AchiveData(Enums.Achives.FixikRank4, false, "FixikRank4", "Achives/Common/FixikRank4", new AchiveRequirements(50, 999999, 999999, 999999), LocalizationKey.AchiveFixikRank4, StatisticEvents.StatisticEventParams.AchiveFixikRank4, "ACHIEVEMENT_ID_FIXIK_RANK4"));

				// AchivePlusOne writes 1 into this counter once every item counter is nonzero,
				// which meets its first threshold of 1.
				_achives.Add(new AchiveData(Enums.Achives.AllItems, false, "AllItems", "Achives/Common/AllItems", new AchiveRequirements(1, 999999, 999999, 999999), LocalizationKey.AchiveAllItems, StatisticEvents.StatisticEventParams.AchiveAllItems, "ACHIEVEMENT_ID_ALL_ITEMS"));

				// Spider and Bolt carry their own four-step thresholds instead of the shared
				// instances.
				_achives.Add(new AchiveData(Enums.Achives.Spider, false, "Spider", "Achives/Common/Spider", new AchiveRequirements(1, 10, 50, 100), LocalizationKey.AchiveSpider, StatisticEvents.StatisticEventParams.AchiveSpider, "ACHIEVEMENT_ID_SPIDER"));
				_achives.Add(new AchiveData(Enums.Achives.Bolt, false, "Bolt", "Achives/Common/Bolt", new AchiveRequirements(1, 3, 10, 30), LocalizationKey.AchiveBolt, StatisticEvents.StatisticEventParams.AchiveBolt, "ACHIEVEMENT_ID_BOLT"));
				_achives.Add(new AchiveData(Enums.Achives.GodCow, false, "GodCow", "Achives/Common/GodCow", notRankedAchive, LocalizationKey.AchiveGodCow, StatisticEvents.StatisticEventParams.AchiveGodCow, "ACHIEVEMENT_ID_GOD_COW"));
				_achives.Add(new AchiveData(Enums.Achives.Coin, false, "Coin", "Achives/Common/Coin", notRankedAchive, LocalizationKey.AchiveCoin, StatisticEvents.StatisticEventParams.AchiveCoin, "ACHIEVEMENT_ID_COIN"));
				_achives.Add(new AchiveData(Enums.Achives.Magnets, false, "Magnets", "Achives/Common/Magnets", notRankedAchive, LocalizationKey.AchiveMagnets, StatisticEvents.StatisticEventParams.AchiveMagnets, "ACHIEVEMENT_ID_MAGNETS"));

				// Entries passed true here have prefab paths directly under Achives/ rather than
				// Achives/Common.
				_achives.Add(new AchiveData(Enums.Achives.Camera, true, "AchiveCamera", "Achives/Camera", itemRankedAchive, LocalizationKey.AchiveCamera, StatisticEvents.StatisticEventParams.AchiveCamera, "ACHIEVEMENT_ID_CAMERA"));
				_achives.Add(new AchiveData(Enums.Achives.BotleWithShip, true, "AchiveBotleWithShip", "Achives/BotleWithShip", itemRankedAchive, LocalizationKey.AchiveBotleWithShip, StatisticEvents.StatisticEventParams.AchiveBotleWithShip, "ACHIEVEMENT_ID_BOTLE_WITH_SHIP"));
				_achives.Add(new AchiveData(Enums.Achives.Casket, true, "AchiveCasket", "Achives/Casket", itemRankedAchive, LocalizationKey.AchiveCasket, StatisticEvents.StatisticEventParams.AchiveCasket, "ACHIEVEMENT_ID_CASKET"));
				_achives.Add(new AchiveData(Enums.Achives.Flashlight, true, "AchiveFlashlight", "Achives/Flashlight", itemRankedAchive, LocalizationKey.AchiveFlashlight, StatisticEvents.StatisticEventParams.AchiveFlashlight, "ACHIEVEMENT_ID_FLASHLIGHT"));
				_achives.Add(new AchiveData(Enums.Achives.VacuumCleaner, true, "AchiveVacuumCleaner", "Achives/VacuumCleaner", itemRankedAchive, LocalizationKey.AchiveVacuumCleaner, StatisticEvents.StatisticEventParams.AchiveVacuumCleaner, "ACHIEVEMENT_ID_VACUUM_CLEANER"));
				_achives.Add(new AchiveData(Enums.Achives.Iron, true, "AchiveIron", "Achives/Iron", itemRankedAchive, LocalizationKey.AchiveIron, StatisticEvents.StatisticEventParams.AchiveIron, "ACHIEVEMENT_ID_IRON"));
				// Every threshold is 9999999, so IsAchiveComplete reports none for this entry
				// until its counter reaches that value.
				_achives.Add(new AchiveData(Enums.Achives.NewYearTree, true, "AchiveNewYearTree", "Achives/NewYearTree", new AchiveRequirements(9999999, 9999999, 9999999, 9999999), LocalizationKey.AchiveIron, StatisticEvents.StatisticEventParams.AchiveNewYearTree, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Fan, true, "AchiveFan", "Achives/Fan", itemRankedAchive, LocalizationKey.AchiveFan, StatisticEvents.StatisticEventParams.AchiveFan, "ACHIEVEMENT_ID_FAN"));
				_achives.Add(new AchiveData(Enums.Achives.Fridge, true, "AchiveFridge", "Achives/Fridge", itemRankedAchive, LocalizationKey.AchiveFridge, StatisticEvents.StatisticEventParams.AchiveFridge, "ACHIEVEMENT_ID_FRIDGE"));
				_achives.Add(new AchiveData(Enums.Achives.Mixer, true, "AchiveMixer", "Achives/Mixer", itemRankedAchive, LocalizationKey.AchiveMixer, StatisticEvents.StatisticEventParams.AchiveMixer, "ACHIEVEMENT_ID_MIXER"));
				_achives.Add(new AchiveData(Enums.Achives.Oven, true, "AchiveOven", "Achives/Oven", itemRankedAchive, LocalizationKey.AchiveOven, StatisticEvents.StatisticEventParams.AchiveOven, "ACHIEVEMENT_ID_OVEN"));
				_achives.Add(new AchiveData(Enums.Achives.WashingMachine, true, "AchiveWashingMachine", "Achives/WashingMachine", itemRankedAchive, LocalizationKey.AchiveWashingMachine, StatisticEvents.StatisticEventParams.AchiveWashingMachine, "ACHIEVEMENT_ID_WASHING_MACHINE"));

				_achives.Add(new AchiveData(Enums.Achives.KoffeeMachine, true, "AchiveKoffeeMachine", "Achives/KoffeeMachine", itemRankedAchive, LocalizationKey.AchiveKoffeeMachine, StatisticEvents.StatisticEventParams.AchiveKoffeeMachine, "ACHIEVEMENT_ID_KOFFEE_MACHINE"));
				_achives.Add(new AchiveData(Enums.Achives.Aquarium, true, "AchiveAquarium", "Achives/Aquarium", itemRankedAchive, LocalizationKey.AchiveAquarium, StatisticEvents.StatisticEventParams.AchiveAquarium, "ACHIEVEMENT_ID_AQUARIUM"));
				_achives.Add(new AchiveData(Enums.Achives.Computer, true, "AchiveComputer", "Achives/Computer", itemRankedAchive, LocalizationKey.AchiveComputer, StatisticEvents.StatisticEventParams.AchiveComputer, "ACHIEVEMENT_ID_COMPUTER"));

				_achives.Add(new AchiveData(Enums.Achives.Headphones, true, "AchiveHeadphones", "Achives/Headphones", itemRankedAchive, LocalizationKey.AchiveHeadphones, StatisticEvents.StatisticEventParams.AchiveHeadphones, "ACHIEVEMENT_ID_HEADPHONES"));
				_achives.Add(new AchiveData(Enums.Achives.Keyboard, true, "AchiveKeyboard", "Achives/Keyboard", itemRankedAchive, LocalizationKey.AchiveKeyboard, StatisticEvents.StatisticEventParams.AchiveKeyboard, "ACHIEVEMENT_ID_KEYBOARD"));
				_achives.Add(new AchiveData(Enums.Achives.Phone, true, "AchivePhone", "Achives/Phone", itemRankedAchive, LocalizationKey.AchivePhone, StatisticEvents.StatisticEventParams.AchivePhone, "ACHIEVEMENT_ID_PHONE"));
				_achives.Add(new AchiveData(Enums.Achives.Printer, true, "AchivePrinter", "Achives/Printer", itemRankedAchive, LocalizationKey.AchivePrinter, StatisticEvents.StatisticEventParams.AchivePrinter, "ACHIEVEMENT_ID_PRINTER"));
				_achives.Add(new AchiveData(Enums.Achives.Bell, true, "AchiveBell", "Achives/Bell", itemRankedAchive, LocalizationKey.AchiveBell, StatisticEvents.StatisticEventParams.AchiveBell, "ACHIEVEMENT_ID_BELL"));
				_achives.Add(new AchiveData(Enums.Achives.DryerFeet, true, "AchiveDryerFeet", "Achives/DryerFeet", itemRankedAchive, LocalizationKey.AchiveDryerFeet, StatisticEvents.StatisticEventParams.AchiveDryerFeet, "ACHIEVEMENT_ID_DRYER_FEET"));
				_achives.Add(new AchiveData(Enums.Achives.ElectricMeter, true, "AchiveElectricMeter", "Achives/ElectricMeter", itemRankedAchive, LocalizationKey.AchiveElectricMeter, StatisticEvents.StatisticEventParams.AchiveElectricMeter, "ACHIEVEMENT_ID_ELECTRIC_METER"));
				_achives.Add(new AchiveData(Enums.Achives.Umbrella, true, "AchiveUmbrella", "Achives/Umbrella", itemRankedAchive, LocalizationKey.AchiveUmbrella, StatisticEvents.StatisticEventParams.AchiveUmbrella, "ACHIEVEMENT_ID_UMBRELLA"));
				_achives.Add(new AchiveData(Enums.Achives.Locker, true, "AchiveLocker", "Achives/Locker", itemRankedAchive, LocalizationKey.AchiveLocker, StatisticEvents.StatisticEventParams.AchiveLocker, "ACHIEVEMENT_ID_LOCKER"));
				_achives.Add(new AchiveData(Enums.Achives.Quadrocopter, true, "AchiveQuadrocopter", "Achives/Quadrocopter", itemRankedAchive, LocalizationKey.AchiveQuadrocopter, StatisticEvents.StatisticEventParams.AchiveQuadrocopter, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.WaterFaucet, true, "AchiveWaterFaucet", "Achives/WaterFaucet", itemRankedAchive, LocalizationKey.AchiveWaterFaucet, StatisticEvents.StatisticEventParams.AchiveWaterFaucet, "ACHIEVEMENT_ID_WATER_FAUCET"));
				_achives.Add(new AchiveData(Enums.Achives.Toothbrush, true, "AchiveToothbrush", "Achives/Toothbrush", itemRankedAchive, LocalizationKey.AchiveToothbrush, StatisticEvents.StatisticEventParams.AchiveToothbrush, "ACHIEVEMENT_ID_TOOTHBRUSH"));
				_achives.Add(new AchiveData(Enums.Achives.WaterHeater, true, "AchiveWaterHeater", "Achives/WaterHeater", itemRankedAchive, LocalizationKey.AchiveWaterHeater, StatisticEvents.StatisticEventParams.AchiveWaterHeater, "ACHIEVEMENT_ID_WATER_HEATER"));
				_achives.Add(new AchiveData(Enums.Achives.DryerHand, true, "AchiveDryerHand", "Achives/DryerHand", itemRankedAchive, LocalizationKey.AchiveDryerHand, StatisticEvents.StatisticEventParams.AchiveDryerHand, "ACHIEVEMENT_ID_DRYER_HAND"));
				_achives.Add(new AchiveData(Enums.Achives.Bathtub, true, "AchiveBathtub", "Achives/Bathtub", itemRankedAchive, LocalizationKey.AchiveBathtub, StatisticEvents.StatisticEventParams.AchiveBathtub, "ACHIEVEMENT_ID_BATHTUB"));


				_achives.Add(new AchiveData(Enums.Achives.PasteMachine, true, "AchivesPasteMachine", "Achives/PasteMachine", itemRankedAchive, LocalizationKey.AchiveToothpasteMachine, StatisticEvents.StatisticEventParams.AchivePasteMachine, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Robot, true, "AchiveRobot", "Achives/Robot", itemRankedAchive, LocalizationKey.AchiveRobot, StatisticEvents.StatisticEventParams.AchiveRobot, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Console, true, "AchiveConsole", "Achives/Console", itemRankedAchive, LocalizationKey.AchiveConsole, StatisticEvents.StatisticEventParams.AchiveConsole, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Drill, true, "AchiveDrill", "Achives/Drill", itemRankedAchive, LocalizationKey.AchiveDrill, StatisticEvents.StatisticEventParams.AchiveDrill, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.RadioBabysitter, true, "AchiveRadioBabysitter", "Achives/RadioBabysitter", itemRankedAchive, LocalizationKey.AchiveRadioBabysitter, StatisticEvents.StatisticEventParams.AchiveRadioBabysitter, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.ReadingLamp, true, "AchiveReadingLamp", "Achives/ReadingLamp", itemRankedAchive, LocalizationKey.AchiveReadingLamp, StatisticEvents.StatisticEventParams.AchiveReadingLamp, string.Empty));

				_achives.Add(new AchiveData(Enums.Achives.Cyberdog, true, "AchiveCyberdog", "Achives/Cyberdog", itemRankedAchive, LocalizationKey.AchiveRoboDog, StatisticEvents.StatisticEventParams.AchiveCyberdog, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Autosaw, true, "AchiveAutosaw", "Achives/Autosaw", itemRankedAchive, LocalizationKey.AchiveCircularSaw, StatisticEvents.StatisticEventParams.AchiveAutosaw, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Cutter, true, "AchiveCutter", "Achives/Cutter", itemRankedAchive, LocalizationKey.AchiveMillingMachine, StatisticEvents.StatisticEventParams.AchiveCutter, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Robohand, true, "AchiveRobohand", "Achives/Robohand", itemRankedAchive, LocalizationKey.AchiveRoboHand, StatisticEvents.StatisticEventParams.AchiveRobohand, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.Microscope, true, "AchiveMicroscope", "Achives/Microscope", itemRankedAchive, LocalizationKey.AchiveMicroscope, StatisticEvents.StatisticEventParams.AchiveMicroscope, string.Empty));
				_achives.Add(new AchiveData(Enums.Achives.FlaskSystem, true, "AchiveFlaskSystem", "Achives/FlaskSystem", itemRankedAchive, LocalizationKey.AchiveLaboratorySetup, StatisticEvents.StatisticEventParams.AchiveFlaskSystem, string.Empty));
			}
		}

		/// <summary>
		/// Searches the table linearly and returns the first entry with this enum value, or null if
		/// none was added for it. Callers below dereference the result directly, so an unlisted
		/// value throws NullReferenceException in them.
		/// </summary>
		public static AchiveData FindAchiveViaEnum(Enums.Achives achiveType)
		{
			Init();
			return _achives.Find(a => a.Achive == achiveType);
		}

		/// <summary>
		/// Reverse lookup by Google achievement id. The first match in table order wins, and the
		/// result is null when no entry carries the id.
		/// </summary>
		public static AchiveData FindAchiveViaGoggleAchiveId(string achiveId)
		{
			Init();
			return _achives.Find(a => a.GoogleAchiveId == achiveId);
		}

		/// <summary>
		/// Tests thresholds from the highest down, so the first one met gives the highest rank
		/// reached. For example, with thresholds 1, 3, 5 and 10, a stored count of 4 fails 10 and
		/// 5, meets 3 and returns Rank2. A missing key reads as 0.
		/// </summary>
		public static Enums.AchivesRanks IsAchiveComplete(Enums.Achives achiveType)
		{
			AchiveData achive = FindAchiveViaEnum(achiveType);
			int currentAchivesCount = PlayerPrefs.GetInt(achive.AchivePrefsName, 0);

			if (currentAchivesCount >= achive.RequiredCount.AchiveRank4)
			{
				return Enums.AchivesRanks.Rank4;
			}
			else if (currentAchivesCount >= achive.RequiredCount.AchiveRank3)
			{
				return Enums.AchivesRanks.Rank3;
			}
			else if (currentAchivesCount >= achive.RequiredCount.AchiveRank2)
			{
				return Enums.AchivesRanks.Rank2;
			}
			else if (currentAchivesCount >= achive.RequiredCount.AchiveRank1)
			{
				return Enums.AchivesRanks.Rank1;
			}

			return Enums.AchivesRanks.none;
		}

		/// <summary>
		/// Raises the stored count by one, then records rank markers and the AllItems award as side
		/// effects. The count is read from prefs, not cached, so calls made in sequence always
		/// build on the last saved value.
		/// </summary>
		public static void AchivePlusOne(Enums.Achives achiveType)
		{
			AchiveData achive = FindAchiveViaEnum(achiveType);

			int currentAchiveCount = GetAchiveCounter(achive);
			currentAchiveCount++;

			// The Google increment is sent before the local count is saved, on every call, whether
			// or not a threshold is reached.
			AchiveGoogleManager.AchiveInc(achive.GoogleAchiveId);

			PlayerPrefs.SetInt(achive.AchivePrefsName, currentAchiveCount);

			Debug.Log(achive.Achive.ToString() + "|" + achive.AchivePrefsName + "|" + currentAchiveCount.ToString());

			// The checks use equality rather than >=, so a marker is written only on the increment
			// that hits a threshold exactly, and later increments leave it alone. If two
			// thresholds are equal, the later check overwrites with the higher rank. For example,
			// with AchiveRank2 at 3, going from 2 to 3 writes marker 2.
			if (currentAchiveCount == achive.RequiredCount.AchiveRank1)
			{
				PlayerPrefs.SetInt(achive.AchivePrefsName + "ForResived", 1);
			}

			if (currentAchiveCount == achive.RequiredCount.AchiveRank2)
			{
				PlayerPrefs.SetInt(achive.AchivePrefsName + "ForResived", 2);
			}

			if (currentAchiveCount == achive.RequiredCount.AchiveRank3)
			{
				PlayerPrefs.SetInt(achive.AchivePrefsName + "ForResived", 3);
			}

			if (currentAchiveCount == achive.RequiredCount.AchiveRank4)
			{
				PlayerPrefs.SetInt(achive.AchivePrefsName + "ForResived", 4);
			}

			// Runs after every increment, including the Fixik ones. It writes 1 only while the
			// AllItems counter is still 0, and it sets prefs directly, so AllItems gets no Google
			// increment and no pending marker.
			AchiveData achiveAllItem = FindAchiveViaEnum(Enums.Achives.AllItems);
			if (PlayerPrefs.GetInt(achiveAllItem.AchivePrefsName, 0) == 0 && IsAllItemsRepared())
			{
				PlayerPrefs.SetInt(achiveAllItem.AchivePrefsName, 1);
			}
		}

		/// <summary>
		/// Returns the raw saved count, or 0 if never saved. It takes an AchiveData already
		/// obtained, so it does not call Init itself.
		/// </summary>
		public static int GetAchiveCounter(AchiveData achive)
		{
			return PlayerPrefs.GetInt(achive.AchivePrefsName, 0);
		}

		/// <summary>
		/// Returns false as soon as one entry with IsItem set has a zero counter, and true if none
		/// does. A count of 1 is enough for an item to count as repaired.
		/// </summary>
		public static bool IsAllItemsRepared()
		{
			List<AchiveData> itemsAchives = _achives.Where(a => a.IsItem).ToList();
			bool allItemsRepared = true;
			for (int i = 0; i < itemsAchives.Count; i++)
			{
				if (PlayerPrefs.GetInt(itemsAchives[i].AchivePrefsName, 0) == 0)
				{
					allItemsRepared = false;
					break;
				}
			}
			return allItemsRepared;
		}

		/// <summary>
		/// Adds one to each of the four Fixik counters per repair. Each of the four calls also
		/// re-runs the AllItems check.
		/// </summary>
		public static void ReparedItemPlusOne()
		{
			AchivePlusOne(Enums.Achives.FixikRank1);
			AchivePlusOne(Enums.Achives.FixikRank2);
			AchivePlusOne(Enums.Achives.FixikRank3);
			AchivePlusOne(Enums.Achives.FixikRank4);
		}

		/// <summary>
		/// Collects the entries whose marker is 0 or above. A never-written marker defaults to -1,
		/// so entries that have never crossed a threshold are left out. The result is a new list in
		/// table order.
		/// </summary>
		public static List<AchiveData> GetAchivesForRecived()
		{
			Init();
			List<AchiveData> result = new List<AchiveData>();
			foreach (AchiveData currentData in _achives)
			{
				if (PlayerPrefs.GetInt(currentData.AchivePrefsName + "ForResived", -1) >= 0)
				{
					result.Add(currentData);
				}
			}
			return result;
		}

		/// <summary>
		/// Resets the marker to -1 so the entry drops out of GetAchivesForRecived. The progress
		/// counter is left untouched.
		/// </summary>
		public static void AchiveShowed(AchiveData achive)
		{
			PlayerPrefs.SetInt(achive.AchivePrefsName + "ForResived", -1);
		}

		/// <summary>
		/// Throws NullReferenceException for an enum value missing from the table, because the
		/// lookup result is used without a check.
		/// </summary>
		public static string GetAchivePrefabPath(Enums.Achives achiveType)
		{
			AchiveData achive = FindAchiveViaEnum(achiveType);
			return achive.PathAchivePrefab;
		}

		/// <summary>
		/// Zeroes every counter and sets every marker to -1. The AllItems counter is among them, so
		/// AllItems can be earned again afterwards.
		/// </summary>
		public static void RefreshAchivesData()
		{
			Init();
			_achives.ForEach(a => PlayerPrefs.SetInt(a.AchivePrefsName, 0));
			_achives.ForEach(a => PlayerPrefs.SetInt(a.AchivePrefsName + "ForResived", -1));
		}

		/// <summary>
		/// Writes 1 into each item counter, which is enough for IsAllItemsRepared to return true. A
		/// counter already above 1 is lowered to 1. The AllItems counter, markers and Google state
		/// are not touched here.
		/// </summary>
		public static void SetAllItemAchiveComplete()
		{
			Init();
			List<AchiveData> allItemAchives = _achives.Where(a => a.IsItem).ToList();
			allItemAchives.ForEach(a => PlayerPrefs.SetInt(a.AchivePrefsName, 1));
		}
	}
}
