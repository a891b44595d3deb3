using UnityEngine;

namespace Player
{
	// Registers every scene builder with the engine stand-in, by the names in src/Com/Levels.cs. Each area's
	// file adds its own scenes.
	public static partial class Scenes
	{
		public static void Register()
		{
			EngineHost.RegisterScene("Logo", Logo);
			RegisterHome();
			RegisterRooms();
			RegisterGame();
			RegisterAchivements();
		}

		static partial void RegisterHome();
		static partial void RegisterRooms();
		static partial void RegisterGame();
		static partial void RegisterAchivements();
	}
}
