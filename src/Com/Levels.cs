/*
 * Maps each Enums.Level to the Unity scene name it loads, and back again, by searching a fixed
 * table linearly.
 */
namespace Assets.Scripts.Com
{
	using System.Collections.Generic;
	using System.Linq;

	using UnityEngine;

	public class LevelData
	{
		public Enums.Level Level;
		public string LevelName;

		public LevelData(Enums.Level level, string levelName)
		{
			Level = level;
			LevelName = levelName;
		}
	}

	public class Levels
	{
		/// <summary>
		/// Enum values and scene names are each listed once, so either one identifies its row.
		/// </summary>
		private static List<LevelData> _levelsData = new List<LevelData>
		{
			new LevelData(Enums.Level.Home, "HomeScene"),
			new LevelData(Enums.Level.LivingRoom, "LivingRoom"),
			new LevelData(Enums.Level.KitchenRoom, "KitchenRoom"),
			new LevelData(Enums.Level.BedRoom, "BedRoom"),
			new LevelData(Enums.Level.HallRoom, "HallRoom"),
			new LevelData(Enums.Level.BathRoom, "BathRoom"),
			new LevelData(Enums.Level.CabinetRoom, "CabinetRoom"),
			new LevelData(Enums.Level.LaboratoryRoom, "LaboratoryRoom"),
			new LevelData(Enums.Level.Game, "GameScene"),
			new LevelData(Enums.Level.Achivements, "Achivements"),
			new LevelData(Enums.Level.Logo, "Logo")
		};

		public static string GetLevelName(Enums.Level level)
		{
			// FirstOrDefault yields null for an unlisted level, so reading .LevelName then throws
			// NullReferenceException.
			return _levelsData.FirstOrDefault(a => a.Level == level).LevelName;
		}

		public static Enums.Level GetLevelId(string levelName)
		{
			// A name missing from the table throws the same way.
			return _levelsData.FirstOrDefault(a => a.LevelName == levelName).Level;
		}

		public static Enums.Level GetCurrentLevel()
		{
			// Resolves the loaded scene's name through the table, so a scene not listed there
			// throws.
			return GetLevelId(Application.loadedLevelName);
		}
	}
}
