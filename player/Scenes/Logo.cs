/*
 * Builds the start-up scene and supplies the camera helper that every scene builder calls first.
 * Logo makes the camera, the initialization and push services and a level changer with an empty
 * button list, then two logo groups. Each group gets its own LogoInit type, with its sprites and
 * Animator passed in as named fields.
 */
using System.Collections.Generic;
using Assets.Scripts.Com;
using Assets.Scripts.Com.GUI;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Services.CytaVan;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		// A main camera for the scene: orthographic, at the origin, looking along +Z.
		public static Camera MainCamera(float size = 4f)
		{
			// Placing the camera at z -10 puts it behind objects built at z 0 and above, so they
			// lie ahead of it along +Z.
			var go = B.Go("Main Camera", (Transform)null, 0f, 0f, -10f);
			go.tag = "MainCamera";
			var cam = go.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = size;
			return cam;
		}

		// The first scene: the start-up services and both logo timers; LogoInit's loads HomeScene.
		static void Logo()
		{
			MainCamera();
			var app = B.Go("ApplicationInitialization");
			B.Add<ApplicationInitialization>(app);
			B.Add<PubPushService>(B.Go("PubPushService"));
			B.Add<LevelChanger>(B.Go("LevelChanger"), "_buttons", new List<LevelChanger_buttonData>());

			var logo = B.Go("Logo");
			var ralvomex = new List<tk2dSprite> { B.Sprite(B.Go("ralvomex", logo)) };
			var pixels = B.Add<CytanexPixelsAnimation>(B.Go("pixels", logo), "_pixelsObjects",
				new List<tk2dSprite> { B.Sprite(B.Go("pixel1", logo)), B.Sprite(B.Go("pixel2", logo)) });
			B.Add<Com.Logo.LogoInit>(logo, "_ralvomexLogo", ralvomex, "_animator", logo.AddComponent<Animator>(), "_pixelsAnimator", pixels);

			var aeroplan = B.Go("AeroplanLogo");
			// This is a different LogoInit type from the one above; each takes its own field
			// names.
			B.Add<Assets.Scripts.Com.Logo.LogoInit>(aeroplan, "_logoAnimator", aeroplan.AddComponent<Animator>(),
				"_aeroplanLogo", new List<tk2dSprite> { B.Sprite(B.Go("aeroplan", aeroplan)) });
		}
	}
}
