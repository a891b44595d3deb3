using Assets.Scripts.Com.Services.AnotherApps;
using UnityEngine;

namespace Player
{
	// The home screen's "more apps" page prefabs (AnotherAppsManager's button and page-dot prefabs), registered here so the
	// HomeScene builder gets them through Resources.Load as prefab assets.
	public static partial class Prefabs
	{
		static partial void AddHome()
		{
			Builders["AnotherApps/AnotherAppButton"] = AnotherAppButton;
			Builders["AnotherApps/AnotherAppPage"] = () => { var dot = B.Go("AnotherAppPage"); B.Sprite(dot); return dot; };
		}

		// An app: its title and icon; the collider stays off until AnotherAppButton has loaded the icon.
		static GameObject AnotherAppButton()
		{
			var root = B.Go("AnotherAppButton");
			B.Sprite(root);
			B.Box(root, 4f, 4f).enabled = false;
			var label = B.Text(B.Go("Label", root, 0f, -2.5f, -0.1f));
			var icon = B.Go("Icon", root, 0f, 0f, -0.1f).AddComponent<SpriteRenderer>();
			B.Add<AnotherAppButton>(root, "_label", label, "_icon", icon);
			return root;
		}
	}
}
