using System;
using System.Collections.Generic;
using Assets.Scripts.Com.GUI;
using UnityEngine;

namespace Player
{
	// The Resources prefabs the game loads by path, built in code from the game's classes (placeholders, no art).
	// The engine asks Load for a path; each prefab is built once and then copied by Instantiate.
	public static partial class Prefabs
	{
		static readonly Dictionary<string, Func<GameObject>> Builders = new Dictionary<string, Func<GameObject>>
		{
			{ "GUI/LoadLevelCameraPrefab", LoadLevelCamera },
		};

		static readonly Dictionary<string, GameObject> Built = new Dictionary<string, GameObject>();

		static Prefabs()
		{
			AddHome();
			AddRooms();
			AddGame();
			AddAchivements();
			AddBattery();
		}

		// Each area's file adds the builders of its prefabs to Builders.
		static partial void AddHome();
		static partial void AddRooms();
		static partial void AddGame();
		static partial void AddAchivements();
		static partial void AddBattery();

		public static UnityEngine.Object Load(string path)
		{
			GameObject prefab;
			if (!Built.TryGetValue(path, out prefab) || prefab == null)
			{
				Func<GameObject> build;
				if (!Builders.TryGetValue(path, out build))
				{
					return null;
				}
				Built[path] = prefab = build();
			}
			return prefab;
		}

		// The doors that close over a scene while the next one loads.
		static GameObject LoadLevelCamera()
		{
			var root = B.Go("LoadLevelCamera", (Transform)null, 0f, -10000f);
			var cam = root.AddComponent<Camera>();
			cam.orthographic = true;
			cam.depth = 10;
			var doors = B.Go("doors", root);
			doors.AddComponent<Animation>();
			B.Add<LevelLoadEffectDoors>(root, "_doors", doors.transform);
			return root;
		}
	}
}
