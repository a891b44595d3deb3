using System;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Achives;
using UnityEngine;

namespace Player
{
	// What earning an achievement loads: the window (achiveRecieved: its first child holds the AchiveShow, the Animator, the
	// collider that closes it, the "bg" the item goes on, the medal and the name) and each achievement's picture (Achives/...).
	public static partial class Prefabs
	{
		static partial void AddAchivements()
		{
			Builders["achiveRecieved"] = AchiveWindow;
			foreach (Enums.Achives a in Enum.GetValues(typeof(Enums.Achives)))
			{
				var data = AchiveDirectory.FindAchiveViaEnum(a);
				var name = a.ToString();
				if (data != null && !string.IsNullOrEmpty(data.PathAchivePrefab))
				{
					Builders[data.PathAchivePrefab] = () => Look(name);
				}
			}
		}

		// In front of the room's GUI (world z -5) and covering the screen: a tap anywhere closes it once its collider is on.
		static GameObject AchiveWindow()
		{
			var root = B.Go("achiveRecieved", (Transform)null, 0f, 0f, -8f);
			var window = B.Go("AchiveWindow", root);
			B.Box(window, 26f, 16f).enabled = false;
			window.AddComponent<Animator>();
			var shade = Look("Shade", window, 0f, 0f, 0f);
			shade.transform.localPosition = new Vector3(0f, 0f, 0.5f);
			Look("bg", window, 0f, 1f);
			var medal = Look("Medal", window, 2.5f, -1f);
			medal.tag = AchiveDirectory.AchiveMedalTag;
			medal.GetComponent<Renderer>().enabled = false;
			var label = B.Text(B.Go("Label", window, 0f, -4f));
			label.gameObject.AddComponent<MeshRenderer>();
			B.Add<AchiveShow>(window, "_bigBG", shade.GetComponent<tk2dSprite>(), "_label", label);
			return root;
		}
	}
}
