/*
 * Builds GameScene from code and hands most of its parts to one GameController on the Game object.
 * The parts are a camera, back-key and level-change objects, the scrolling instrument panel, the
 * bin, the reward window, the top buttons, the battery counter, the helper and the sound list.
 * Prefabs are fetched by path through Resources.Load, so Prefabs' builders make them. CartoonPanel
 * is shared with the achievements board, and GameSounds names the clips the scene's sound manager
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.PlatformController;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Sound;
using Battery.Views;
using UnityEngine;
using Tool = Assets.Scripts.Com.Enums.Instruments;

namespace Player
{
	public static partial class Scenes
	{
		static partial void RegisterGame()
		{
			EngineHost.RegisterScene("GameScene", Game);
		}

		// The repair of GlobalConsts.ItemForGameLevel: the item in the middle-left, the instrument panel on the right, the
		// bin below the middle, the buttons along the top, the helper and the toolbox at the bottom left.
		static void Game()
		{
			var camera = MainCamera(7.68f);
			var tk2dCamera = camera.gameObject.AddComponent<tk2dCamera>();
			B.Add<AndroidBackButton>(B.Go("AndroidBackButton"));
			B.Add<LevelChanger>(B.Go("LevelChanger"), "_buttons", new List<LevelChanger_buttonData>());

			var game = B.Go("Game");
			// At z 5, behind everything else; GameController is given this transform as
			// GameBGParent.
			var background = B.Go("Background", (Transform)null, 0f, 0f, 5f);

			var panel = B.Go("InstrumentPanel", (Transform)null, 7.8f, 0f, -1f);
			var panelBack = Prefabs.Look("PanelBack", panel);
			// Local z 1 puts the panel's back behind the slots. Its 3 by 12 box is the scroll
			// area's background item, and its height matches VisibleAreaLength 12.
			panelBack.transform.localPosition = new Vector3(0f, 0f, 1f);
			B.Box(panelBack, 3f, 12f);
			panelBack.AddComponent<tk2dUIItem>();
			var slots = B.Go("Slots", panel);
			// Makes six waypoints 3.67 apart, from y 3.67 down to -14.68 (Slot5: 3.67 - 5 × 3.67).
			// Only Slot0 to Slot2 (3.67, 0, -3.67) lie within 6 of the panel's centre.
			var wps = Enumerable.Range(0, 6).Select(i => B.Go("Slot" + i, slots, 0f, 3.67f - 3.67f * i).transform).ToList();
			var scroll = B.Add<tk2dUIScrollableArea>(panel, "contentContainer", slots, "backgroundUIItem", panelBack.GetComponent<tk2dUIItem>(), "VisibleAreaLength", 12f);
			// Makes one entry per instrument except none, each with its panel prefab and its hint
			// prefab loaded by path.
			var tools = Enum.GetValues(typeof(Tool)).Cast<Tool>().Where(t => t != Tool.none).Select(t => new Instruments_PrefabsData
			{
				Instrument = t,
				InstrumentPrefab = (GameObject)Resources.Load("Game/Instruments/" + Prefabs.ToolName(t)),
				InstrumentHelpPrefab = (GameObject)Resources.Load("Game/Instruments/Help/" + Prefabs.ToolName(t)),
			}).ToList();

			// The helper and the toolbox, sliding out to the left at the end.
			var block = B.Go("PomogatorBlock", B.Go("BottomLeft", (Transform)null, -8.2f, -4.5f, -2f));
			var pomogator = B.Go("Pomogator", block);
			B.Box(pomogator, 1.6f, 1.6f);
			pomogator.AddComponent<Animator>();
			B.Add<Pomogator>(pomogator);
			// The toolbox sits 1.8 above the helper; as with the helper, the controller receives
			// its Animator, not the object.
			var toolBox = B.Go("ToolBox", block, 0f, 1.8f).AddComponent<Animator>();
			// The spawn point shares the panel's x and depth but sits at y 8, above the panel's
			// top sprite at 5.5.
			var instruments = B.Add<InstrumentController>(panel, "_wps", wps, "_prefabs", tools,
				"_panelTop", new List<tk2dSprite> { B.Sprite(B.Go("PanelTop", panel, 0f, 5.5f)) }, "_panel", new List<tk2dSprite> { panelBack.GetComponent<tk2dSprite>() },
				"_pomogator", pomogator.GetComponent<Animator>(), "_toolBox", toolBox, "_scrollableArea", scroll,
				"_spawnWP", B.Go("SpawnPoint", (Transform)null, 7.8f, 8f, -1f).transform);

			var trash = B.Go("TrashBasket", (Transform)null, 1.38f, -4.73f, 1f);
			// Tagged Trash; its Animator is made here and handed straight to the controller.
			trash.tag = "Trash";
			B.Box(trash, 2.4f, 2f);
			var basket = B.Add<TrashBasket_controller>(trash, "_animator", trash.AddComponent<Animator>());

			var reward = Prefabs.Look("Tydysch");
			// World z -5 puts the reward window in front of the buttons at -2.
			reward.transform.position = new Vector3(0f, 0f, -5f);
			var rewardBack = B.Go("TydyschBackButton", reward, 0f, -4f);
			B.Box(rewardBack, 4f, 1.5f);
			B.Add<BackButton>(rewardBack);
			// Starts inactive, so neither it nor its back button is tappable; the controller holds
			// this scene object, not a Resources prefab.
			reward.SetActive(false);

			var back = B.Go("BackButton", (Transform)null, -8.5f, 5f, -2f);
			B.Box(back, 1.6f, 1.6f);
			B.Add<BackButton>(back);

			var cartoons = CartoonPanel();
			var help = B.Go("HelpButton", (Transform)null, -6.5f, 5f, -2f);
			B.Box(help, 1.6f, 1.6f);
			// The help bubble and the touch-help hand come from Prefabs by path; the help button
			// also holds the shared cartoon controller.
			B.Add<HelpButton>(help, "_helpPrefab", Resources.Load("Game/HelpBubble"), "touchHelpPrefab", Resources.Load("Game/TouchHelp"),
				"_lenta", Prefabs.Look("Lenta", help), "_cartoonController", cartoons);

			var cartoon = B.Go("CartoonButton", (Transform)null, -4.5f, 5f, -2f);
			B.Box(cartoon, 1.6f, 1.6f);
			var cartoonButton = B.Add<CartoonGameButton>(cartoon);

			var counter = B.Go("BatteryCounter", (Transform)null, 4.5f, 5f, -2f);
			B.Box(counter, 2.4f, 1.2f);
			// The icon is tagged BatteryEndofPath, and the count text sits 0.4 right of the
			// counter's centre.
			B.Go("BatteryIcon", counter, -0.8f).tag = "BatteryEndofPath";
			B.Add<BatterySceneCountView>(counter, "_label", B.Text(B.Go("Count", counter, 0.4f)));

			var papus = Prefabs.Look("Papus", null, -7f, -1.5f);
			// The same object serves as _fixico and as the owner of _papusSprite.
			B.Add<GameСharacterCamera>(papus, "_fixico", papus, "_papusSprite", papus.GetComponent<tk2dSprite>());

			// The item moves against a dragged instrument by these factors (the phone's set as the tablet's: half the code's y).
			B.Add<GamePlatformController>(B.Go("GamePlatformController"), "_camera", tk2dCamera, "_item", game.transform);
			B.Add<SceneSoundManager>(B.Go("SceneSoundManager"), "_sounds", GameSounds());

			// Only the back, help and cartoon buttons are listed for hiding at the end; the reward
			// window's own back button is not.
			B.Add<GameController>(game, "_instrumentController", instruments, "_trashBasket", basket, "_tydyschPrefab", reward,
				"_cartoonButton", cartoonButton, "_blockPomogator", block, "GameBGParent", background.transform,
				"_onEndSceneButtonsHide", new List<Assets.Scripts.Com.Button> { back.GetComponent<BackButton>(), help.GetComponent<HelpButton>(), cartoonButton });
		}

		// The old sliding video panel (and the store panel) with its shade, its close button and its (hidden) open button.
		static CartoonController CartoonPanel()
		{
			// z -20 puts the panel in front of everything else in either scene, and the 20 by 13
			// shade with its tk2dUIItem covers the middle at that depth.
			var root = B.Go("CartoonPanel", (Transform)null, 0f, 0f, -20f);
			var block = B.Go("CartoonShade", root);
			B.Box(block, 20f, 13f);
			block.AddComponent<tk2dUIItem>();
			// The video and store planes start 30 above the centre; the close and open buttons are
			// children of the video plane, so they move with it.
			var video = B.Go("VideoPlane", root, 0f, 30f);
			var close = B.Go("CartoonClose", video, 7f, 4.5f, -1f);
			B.Box(close, 1.5f, 1.5f);
			// The shade's own sprite is the only shadow: 60% black when shown, fully clear when
			// hidden.
			var cartoons = B.Add<CartoonController>(root, "_videoPlane", video, "_closeCollider", close.GetComponent<Collider>(), "_blockCollider", block.GetComponent<Collider>(),
				"_shadows", new List<tk2dSprite> { block.AddComponent<tk2dSprite>() }, "_shadowsShowColor", new Color(0f, 0f, 0f, 0.6f),
				"_shadowsHideColor", new Color(0f, 0f, 0f, 0f), "_storePlane", B.Go("StorePlane", root, 0f, 30f));
			B.Add<CartoonClose>(close, "_manager", cartoons);
			var open = B.Go("CartoonVideoButton", video, -7f, 4.5f, -1f);
			B.Box(open, 1.5f, 1.5f);
			B.Add<CartoonButton>(open, "_cartoon", cartoons);
			// The open button starts inactive, so it cannot be tapped until something activates
			// it.
			open.SetActive(false);
			return cartoons;
		}

		// The sounds GameScene plays by name (the instruments' by their ids, 0 to 19).
		static List<SceneSound> GameSounds()
		{
			// Keeps the instruments with a sound id of 0 or more, in id order. The clip at index k
			// belongs to the k-th of them, so a clip's index equals its id as long as the ids run
			// from 0 without gaps.
			var byId = Enum.GetValues(typeof(Tool)).Cast<Tool>().Where(t => InstrumentsSoundDictionary.GetSoundIdByInstrument(t) >= 0)
				.OrderBy(InstrumentsSoundDictionary.GetSoundIdByInstrument).Select(Prefabs.ToolName).ToList();
			var instruments = new SceneSound { Name = "Instruments", Clips = byId.Select(t => new AudioClip("Instrument_" + t, 1f)).ToList() };
			var names = new SceneSound { Name = "Instruments_Names", Clips = byId.Select(t => new AudioClip("Name_" + t, 1f)).ToList() };
			// Prefabs.Sound gives several clips a suffix: Papus_Wrong with 2 yields Papus_Wrong_1
			// and Papus_Wrong_2, while ItemPartRemoved keeps its bare name. Clips last 1 second
			// unless a length is given.
			return new List<SceneSound>
			{
				instruments, names, Prefabs.Sound("Papus_Wrong", 2), Prefabs.Sound("Papus_Right", 2), Prefabs.Sound("ItemPartRemoved", 1),
				Prefabs.Sound("ItemPartPlaced", 1), Prefabs.Sound("BrokenItemEnd", 1, 3f), Prefabs.Sound("Achive_Recieved_Music", 1, 3f),
				Prefabs.Sound("Tydysch_Recieved", 2), Prefabs.Sound("StartGameSound", 2, 2f), Prefabs.Sound("Papus_Start", 2, 2f),
			};
		}
	}
}
