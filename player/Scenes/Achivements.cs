using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Achives;
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Player
{
	// The achievements board: one AchiveOnScene per AchiveDirectory entry (picture, medal, name, what the next rank needs and,
	// for an item, its cartoon button) in columns of four on a strip that AchivementsCameraSwype scrolls under a fixed
	// camera; the home button (also the back key), the Google achievements button, and the old sliding cartoon panel with
	// its button (AchiveSceneCartoonButton hides itself at Start).
	public static partial class Scenes
	{
		static partial void RegisterAchivements()
		{
			EngineHost.RegisterScene("Achivements", Achivements);
		}

		static void Achivements()
		{
			var camGo = MainCamera(7.68f).gameObject;
			camGo.AddComponent<tk2dCamera>();
			B.Add<AndroidBackButton>(B.Go("AndroidBackButton"));
			var home = Gui<LevelChanger_button>("HomeButton", camGo, -10.5f, 6.2f, 5f, "_isBackButton", true);
			B.Add<LevelChanger>(B.Go("LevelChanger"), "_buttons", new List<LevelChanger_buttonData>
			{
				new LevelChanger_buttonData { ButtonScript = home, LoadLevel = Enums.Level.Home },
			});
			Gui<AchiveGoogleOpenButton>("GoogleButton", camGo, 10.5f, 6.2f, 5f);
			Gui<AchiveSceneCartoonButton>("OldCartoonButton", camGo, 8.5f, 6.2f, 5f, "_cartoon", CartoonPanel(), "_item", Enums.ItemType.L_Camera);

			var achives = Enum.GetValues(typeof(Enums.Achives)).Cast<Enums.Achives>().Where(a => AchiveDirectory.FindAchiveViaEnum(a) != null).ToList();
			var columns = (achives.Count + 3) / 4;
			var strip = B.Go("Achives");
			for (var n = 0; n < achives.Count; n++)
			{
				var data = AchiveDirectory.FindAchiveViaEnum(achives[n]);
				var cell = B.Go(achives[n].ToString(), strip, 4f * (n / 4 - (columns - 1) / 2f), 4.5f - 3f * (n % 4));
				B.Sprite(B.Go("bg", cell, 0f, 0f, 0.2f));
				B.Sprite(B.Go("Picture", cell, -1f, 0.3f));
				var medal = Prefabs.Look("Medal", cell, 0.6f, 0.5f);
				medal.tag = AchiveDirectory.AchiveMedalTag;
				medal.GetComponent<Renderer>().enabled = false;
				var item = RoomItems.Items.FirstOrDefault(a => a.Achive == achives[n]);
				BoxCollider cartoon = null;
				if (item != null)
				{
					cartoon = Gui<CartoonAchiveButton>("Cartoon", cell, 1.3f, -0.8f, -0.1f, "_item", item.Item).GetComponent<BoxCollider>();
					cartoon.size = new Vector3(1f, 1f, 0.2f);
				}
				// A rank 1 that nobody can reach (the seasonal tree) shows no requirement.
				B.Add<AchiveOnScene>(cell, "_achive", achives[n], "_labelAchiveName", Label("Name", cell, 0.9f), "_labelAchiveRequirement", Label("Requirement", cell, -1.3f),
					"_isDisableAchiveRequirementLabelOnRank0", data.RequiredCount.AchiveRank1 >= 999999, "_catroonButton", cartoon);
			}
			B.Add<AchivementsCameraSwype>(camGo, "_roomTransform", strip.transform, "_roomLengthX", 400f * columns + 200f);
		}

		static tk2dTextMesh Label(string name, GameObject parent, float y)
		{
			var go = B.Go(name, parent, 0f, y, -0.1f);
			go.AddComponent<MeshRenderer>();
			return B.Text(go);
		}
	}
}
