/*
 * Builds every room scene with one routine, registered once per RoomOrder entry under that level's
 * name. Room keeps a RoomParts whose slot counter places items and toys on a grid in call order.
 * Its clip list becomes the "Interactive" sound, and each object keeps its clip index as _soundId.
 * The level's RoomItems entries are built first, then the level's own objects, so the laboratory
 * remote can link to the robohand made in the item loop. The GUI, room picker, helper, tutorial
 * and the managers that tie them together are wired by named fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com;
using Assets.Scripts.Com.PlatformController;
using Assets.Scripts.Com.Rooms;
using Assets.Scripts.Com.Rooms.BathRoom;
using Assets.Scripts.Com.Rooms.BedRoom;
using Assets.Scripts.Com.Rooms.CabinetRoom;
using Assets.Scripts.Com.Rooms.HallRoom;
using Assets.Scripts.Com.Rooms.KitchenRoom;
using Assets.Scripts.Com.Rooms.LaboratoryRoom;
using Assets.Scripts.Com.Rooms.LivingRoom;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Sound;
using Assets.Scripts.Rooms.BathRoom;
using Assets.Scripts.Rooms.BedRoom;
using Battery.Views;
using UnityEngine;
using It = Assets.Scripts.Com.Enums.ItemType;
using L = Assets.Scripts.Com.Enums.Level;

namespace Player
{
	// The seven rooms, one shared builder: the room (it scrolls under a fixed camera), its items (one per RoomItems entry,
	// each with its wp_DrytsTyts child and smoke), its own interactive objects, the bolt and the spider, the battery points,
	// the helper character, the GUI (home and side buttons, battery counter, room picker) and the managers.
	public static partial class Scenes
	{
		/// <summary>
		/// This is the neighbour order. The side buttons take the previous and next entry with
		/// wrap-around, and the picker builds one preview and one page mark per entry in this
		/// order.
		/// </summary>
		static readonly L[] RoomOrder = { L.LivingRoom, L.KitchenRoom, L.BedRoom, L.HallRoom, L.BathRoom, L.CabinetRoom, L.LaboratoryRoom };

		static partial void RegisterRooms()
		{
			foreach (var level in RoomOrder)
			{
				// The per-iteration copy ties each registered lambda to its own room and keeps it
				// from sharing the loop variable.
				var l = level;
				EngineHost.RegisterScene(Levels.GetLevelName(l), () => Room(l));
			}
		}

		// The room being built: its root, its next free spot and the clips of its "Interactive" sound.
		class RoomParts
		{
			public GameObject Root;
			/// <summary>
			/// Index of the next free grid cell. Every Place call uses it and advances it, so items
			/// and then the level's toys fill the grid in call order.
			/// </summary>
			public int Slot;
			/// <summary>
			/// Shared by every item and toy: each appends one clip and keeps its index, which must
			/// equal the clip's position when this list becomes the Interactive sound.
			/// </summary>
			public readonly List<AudioClip> Clips = new List<AudioClip>();

			// The next spot of a 5 x 3 grid that the view shows with the room centred (x -7.5..7.5, rows y 4, 0.5, -3);
			// size > 0 makes it tappable.
			public GameObject Place(string name, float size)
			{
				// Worked example: Slot 7 gives column 2, row 1, so x = -7.5 + 7.5 = 0 and y = 4 -
				// 3.5 = 0.5. From Slot 15 on, rows keep going down (y -6.5 and below), past the
				// three rows the view shows.
				var go = B.Go(name, Root, -7.5f + 3.75f * (Slot % 5), 4f - 3.5f * (Slot / 5), 1f);
				Slot++;
				B.Sprite(go);
				// With size 0 the object gets no collider.
				if (size > 0f)
				{
					B.Box(go, size, size);
				}
				return go;
			}

			public int Sound(string name)
			{
				Clips.Add(new AudioClip("interactive " + name, 1f));
				// The result is the new clip's position in Clips; for example, the third call
				// returns 2.
				return Clips.Count - 1;
			}
		}

		static void Room(L level)
		{
			var camGo = MainCamera(7.68f).gameObject;
			// The tk2dCamera is handed to the room picker's scroll.
			var tk = camGo.AddComponent<tk2dCamera>();
			var room = new RoomParts { Root = B.Go("Room") };

			// GUI, fixed to the camera in front of the room.
			var i = Array.IndexOf(RoomOrder, level);
			var home = Gui<LevelChanger_button>("HomeButton", camGo, -9.2f, 5.5f, 5f, "_isBackButton", true);
			var left = Gui<LevelChanger_button>("LeftRoomButton", camGo, -9.2f, -5f, 5f, "_fromSide", Enums.FromSide.rigth);
			var right = Gui<LevelChanger_button>("RightRoomButton", camGo, 9.2f, -5f, 5f, "_fromSide", Enums.FromSide.left);
			// Neighbours wrap around RoomOrder, and (i + 6) % 7 is i - 1 without going negative.
			// For LivingRoom (i = 0), left loads LaboratoryRoom and right loads KitchenRoom. For
			// LaboratoryRoom (i = 6), right wraps to LivingRoom.
			B.Add<LevelChanger>(B.Go("LevelChanger"), "_buttons", new List<LevelChanger_buttonData>
			{
				new LevelChanger_buttonData { ButtonScript = home, LoadLevel = L.Home },
				new LevelChanger_buttonData { ButtonScript = left, LoadLevel = RoomOrder[(i + 6) % 7], IsRoomButton = true },
				new LevelChanger_buttonData { ButtonScript = right, LoadLevel = RoomOrder[(i + 1) % 7], IsRoomButton = true },
			});
			var counter = B.Go("BatteryCounter", camGo, 0f, 5.7f, 5f);
			B.Box(counter, 2f, 1f);
			B.Go("BatteryIcon", counter, -0.7f).tag = "BatteryEndofPath";
			B.Add<BatterySceneCountView>(counter, "_label", B.Text(B.Go("BatteryCount", counter, 0.3f)));
			Gui<ChooseRoomShowButton>("RoomsButton", camGo, 9.2f, 5.5f, 5f);
			// The picker is built under the camera, so it stays on screen while the room moves.
			RoomPicker(camGo, tk);

			// The helper character comes up from below the screen on one of two paths.
			var helper = B.Go("Helper", (Transform)null, 0f, 0f, -3f);
			// The helper starts at y -12, the low end of both paths, so it begins below the
			// screen.
			var fixic = B.Go("Fixic", helper, 0f, -12f);
			// The two paths run at x -6 and 6. The shade colours are half-transparent black when
			// shown and fully transparent when hidden.
			var character = B.Add<RoomСharacterCamera>(helper, "_fixico", fixic, "_spriteFixic", B.Sprite(B.Go("FixicSprite", fixic)),
				"_spriteFixicBoard", B.Sprite(B.Go("FixicBoard", fixic, 0f, -1f)), "_paths", new List<FixicPath> { HelperPath(helper, -6f), HelperPath(helper, 6f) },
				"_shadows", new List<tk2dSprite> { B.Sprite(B.Go("HelperShade", camGo, 0f, 0f, 6f)) }, "_showed", new Color(0f, 0f, 0f, 0.5f), "_hiden", new Color(0f, 0f, 0f, 0f),
				"_buble", new List<tk2dSprite> { B.Sprite(B.Go("Bubble", fixic, 1.5f, 2f)) },
				"_nolikBubleWP", B.Go("NolikBubbleWP", fixic, 1.5f, 2f).transform, "_simkaBubleWP", B.Go("SimkaBubbleWP", fixic, -1.5f, 2f).transform);
			// These Animator lookups succeed only because Gui adds an Animator to every button;
			// without it they would return null.
			var swype = B.Add<RoomsCameraSwype>(camGo, "_roomTransform", room.Root.transform, "_buttonToRigthRoom", right.GetComponent<Animator>(),
				"_buttonToLeftRoom", left.GetComponent<Animator>());

			// The bolt to find and the spider, each moved between its places by its controller.
			var bolt = B.Go("Bolt", room.Root, -5.6f, -5f);
			B.Box(bolt, 0.6f, 0.6f);
			var boltFixic = B.Go("BoltFixic", bolt, 0f, 0.8f);
			// The helper sprite on the bolt has its own renderer. It starts disabled and goes to
			// RoomBolt in a separate list from the bolt's renderer.
			var fixicRenderer = boltFixic.AddComponent<MeshRenderer>();
			fixicRenderer.enabled = false;
			B.Add<RoomBolt>(bolt, "_fixico", B.Sprite(boltFixic), "_puffPrefab", Asset("Puff"), "_boltRenderers", new List<Renderer> { bolt.AddComponent<MeshRenderer>() },
				"_fixicoRenderers", new List<Renderer> { fixicRenderer });
			// There are four places at y -5 (x -5.6, -1.9, 1.9, 5.6), and the bolt starts on the
			// first.
			B.Add<RoomBoltController>(B.Go("BoltController"), "_element", bolt.transform, "_elementWPs", Places(room.Root, "BoltPlace", -5f, -5.6f, -1.9f, 1.9f, 5.6f));
			var spider = B.Go("Spider", room.Root, 5.6f, 5.6f);
			// The spider starts with its collider disabled. Its places run along y 5.6, and it
			// starts on the last one (x 5.6).
			B.Box(spider, 0.8f, 0.8f).enabled = false;
			B.Add<RoomSpiderController>(B.Go("SpiderController"), "_spider", B.Add<RoomSpider>(spider), "_element", spider.transform,
				"_elementWPs", Places(room.Root, "SpiderPlace", 5.6f, -5.6f, -1.9f, 1.9f, 5.6f));
			// Seven battery points sit at y -1.25 from x -9.4 to 9.4. They are only tagged and are
			// not passed to any script here.
			Places(room.Root, "BatteryPoint", -1.25f, -9.4f, -5.6f, -1.9f, 1.9f, 5.6f, 9.4f).ForEach(a => a.tag = "BatteryPoint");

			// Items, then the room's own objects.
			RobohandController robohand = null;
			// Each matching item takes the next grid slot and the next clip index, in the order
			// RoomItems lists it.
			foreach (var item in RoomItems.Items.Where(a => a.Level == level))
			{
				// Item has already set _itemType and _soundId; these cases only add and wire the
				// extra child objects that their types take.
				switch (item.Item)
				{
					case It.B_Phone:
						var phone = Item<Phone>(room, item);
						B.Set(phone, "_shakeTransform", Child(phone, "Handset"));
						break;
					case It.C_ReadingLamp:
						var lamp = Item<CabinetReadingLamp>(room, item);
						// Sprites returns one sprite per name, so [0] is the single sprite made
						// here.
						B.Set(lamp, "_switcher", Sprites(lamp, "Switcher")[0], "_lampSwitchOn", Sprites(lamp, "Glow")[0]);
						break;
					case It.C_Cyberdog:
						var dog = Item<CyberdogController>(room, item);
						B.Set(dog, "_ash", Sprites(dog, "Ash")[0], "_explosion", Asset("Explosion"), "_explosionWp", Child(dog, "ExplosionWP"), "_smoke", Asset("DogSmoke"),
							"_smokeWp", Child(dog, "SmokeWP"), "_depthMasks", new List<Transform> { Child(dog, "DepthMask") }, "_lasers", new List<Transform> { Child(dog, "Laser") },
							"_burnedObj", Sprites(dog, "Burned"));
						break;
					case It.H_Quadrocopter:
						var copter = Item<HallQuadrocopterController>(room, item);
						B.Set(copter, "_flows", new List<ParticleSystem> { Particles(copter, "Flow") }, "_bladesStatic", Sprites(copter, "Blade"), "_bladesMotion", Sprites(copter, "BladeMotion"));
						break;
					case It.Ba_PasteMachine:
						var paste = Item<PastemachineController>(room, item);
						B.Set(paste, "_paste", Particles(paste, "Paste"));
						break;
					case It.La_FlaskSystem:
						var flask = Item<BubbleController>(room, item);
						var bubbles = B.Go("Bubbles", flask.gameObject);
						// Three path points run straight up the flask at y 0.5, 1.5 and 2.5, all
						// used by the one Bubble component.
						var path = new[] { 0.5f, 1.5f, 2.5f }.Select(y => B.Go("BubblePath", bubbles, 0f, y).transform).ToList();
						B.Set(flask, "_fire", Particles(flask, "Fire"), "_bubblesParticles", new List<ParticleSystem> { Particles(flask, "Foam") }, "_bubbles", new List<Bubble>
						{
							B.Add<Bubble>(bubbles, "MoveTime", 2f, "DelayTime", 0.5f, "BubbleObjects", new List<GameObject> { B.Go("Bubble1", bubbles), B.Go("Bubble2", bubbles) }, "_bubblePathWP", path)
						});
						break;
					case It.La_Robohand:
						robohand = Item<RobohandController>(room, item);
						// The remote lamp's renderer starts disabled.
						var remoteLamp = B.Go("RemoteLamp", robohand.gameObject).AddComponent<MeshRenderer>();
						remoteLamp.enabled = false;
						B.Set(robohand, "_remoteLamp", remoteLamp, "_flaskSmoke", Asset("FlaskSmoke"), "_flaskSmokeWP", Child(robohand, "FlaskSmokeWP"));
						break;
					default:
						// Every other item type gets only the base component.
						Item<RoomItem_scene>(room, item);
						break;
				}
			}
			// This runs after the items, so these objects take the grid cells that follow them.
			switch (level)
			{
				case L.LivingRoom:
					Toy<InteractiveObject>(room, "GodCow", 1.6f, Enums.Achives.GodCow);
					// With size 0 the garland holder has no collider of its own.
					var garland = room.Place("Garland", 0f);
					B.Add<NewYearGarland>(garland, "_garlandWps", Places(garland, "GarlandPlace", 0.5f, -1f, 0f, 1f), "_glowingTransform", Child(garland.transform, "Glow"),
						"_glowingSprite", Sprites(garland.transform, "GlowSprite")[0]);
					break;
				case L.KitchenRoom:
					var board = room.Place("MagnetBoard", 0f);
					// All three magnets share one clip index.
					var sound = room.Sound("Magnet");
					var magnets = new[] { "MagnetA", "MagnetB", "MagnetC" }.Select(n =>
					{
						var m = B.Go(n, board);
						B.Box(m, 0.8f, 0.8f);
						m.AddComponent<Animator>();
						B.Add<InteractiveObject_Achiver>(m, "_achive", Enums.Achives.Magnets);
						return B.Add<FridgeMagnet>(m, "_soundId", sound);
					}).ToList();
					// This gives four spots for three magnets: y 0.6 and -0.6, each with x -0.6
					// and 0.6. All are then moved 0.2 towards the camera.
					var spots = Places(board, "MagnetPlace", 0.6f, -0.6f, 0.6f).Concat(Places(board, "MagnetPlace", -0.6f, -0.6f, 0.6f)).ToList();
					spots.ForEach(a => a.localPosition += new Vector3(0f, 0f, -0.2f));
					B.Add<FridgeMagnetController>(board, "_magnets", magnets, "_magnetsWPs", spots);
					break;
				case L.BedRoom:
					var bedLamp = Toy<LampSwitcher>(room, "BedLamp");
					B.Set(bedLamp, "_spritesLamp", Sprites(bedLamp, "LampLight"), "_time", 0.3f, "_switchOnSpriteId", 1);
					// The same list instance serves as both the front and the back colours.
					var colors = new List<Color> { Color.red, Color.green, Color.blue, Color.yellow, Color.white };
					var cube = Toy<RubicsCube>(room, "RubiksCube");
					B.Set(cube, "_frontSrites", Sprites(cube, "Front1", "Front2"), "_backSrites", Sprites(cube, "Back1", "Back2"), "_frontSritesColors", colors, "_backSritesColors", colors);
					var clock = room.Place("Clock", 0f);
					B.Add<Clocks>(clock, "_minutes", Child(clock.transform, "MinuteHand"), "_hour", Child(clock.transform, "HourHand"));
					Toy<InteractiveObject>(room, "PiggyBank", 1.6f, Enums.Achives.Coin);
					break;
				case L.BathRoom:
					var star = Toy<MirrorStar>(room, "MirrorStar", 0.8f);
					var p = star.transform.localPosition;
					// The star's places share its row and sit 1 left of, on, and 1 right of its
					// own spot. Star and places are both children of the room root, so their local
					// coordinates agree.
					B.Set(star, "_wps", Places(room.Root, "StarPlace", p.y, p.x - 1f, p.x, p.x + 1f));
					var curtain = Toy<InteractiveObject>(room, "Curtain");
					B.Add<CurtainController>(curtain.gameObject, "_folds", Sprites(curtain, "Folds")[0]);
					B.Add<CurtainRingAnchor>(B.Go("CurtainRing", curtain.gameObject, 0f, 1f), "_anchor", Child(curtain, "RingAnchor"));
					var spray = Toy<SprayAnimation>(room, "AirFreshener");
					B.Set(spray, "_particles", Particles(spray, "Mist"));
					break;
				case L.CabinetRoom:
					var standLamp = Toy<CabinetStandLamp>(room, "StandLamp");
					B.Set(standLamp, "_offSprites", Sprites(standLamp, "LampOff"), "_onSprites", Sprites(standLamp, "LampOn"));
					var ball = Toy<CabinetBlazmaBall>(room, "PlasmaBall");
					var lightnings = new[] { "Lightning1", "Lightning2", "Lightning3" }.Select(n => B.Go(n, ball.gameObject)).ToList();
					lightnings.ForEach(a => a.SetActive(false));
					B.Set(ball, "_lightnings", lightnings);
					break;
				case L.LaboratoryRoom:
					var generator = Toy<GeneratorController>(room, "Generator");
					B.Set(generator, "_shining", Sprites(generator, "Shining")[0]);
					var stand = room.Place("LeftStand", 0f);
					B.Add<LeftStandController>(stand, "_lamps", new[] { "StandLamp1", "StandLamp2" }.Select(n => (Renderer)B.Go(n, stand).AddComponent<MeshRenderer>()).ToList(),
						"_arrows", new List<GameObject> { B.Go("Arrow", stand) });
					// The remote rests below the screen (local y -18 of its holder) until the robohand brings it up to -10.5.
					var remote = Toy<RemoteController>(room, "Remote");
					// The holder sits 10.5 above the remote's grid spot. At local -10.5 the remote
					// is back on that spot; at -18 it is 7.5 below it.
					var holder = B.Go("RemoteHolder", room.Root, remote.transform.localPosition.x, remote.transform.localPosition.y + 10.5f, 1f);
					// Setting parent keeps the world position, so the next line's localPosition is
					// what actually places the remote.
					remote.transform.parent = holder.transform;
					remote.transform.localPosition = new Vector3(0f, -18f, 0f);
					// The remote starts with its collider off.
					remote.collider.enabled = false;
					// The remote and the robohand each get a reference to the other.
					B.Set(remote, "_robohand", robohand);
					B.Set(robohand, "_remote", remote);
					break;
			}

			// The tutorial's hints: phase one (and its hand), phase two.
			var tutorial = B.Go("Tutorial", camGo, 0f, 0f, 4f);
			var hand = B.Go("TutorialHand", tutorial, 0f, -2f);
			// The hand starts at zero scale.
			hand.transform.localScale = Vector3.zero;
			var hints = new[] { B.Go("TutorialHint", tutorial), B.Go("TutorialRoomsHint", tutorial, 9.2f, 4f) };
			hints.ToList().ForEach(a => a.SetActive(false));
			// The marker is a prefab, not a scene object, so the Box and DrytsTyts added here come
			// with every copy made from it.
			var marker = Asset("Broken");
			B.Box(marker, 0.8f, 0.8f);
			marker.AddComponent<DrytsTyts>();
			var manager = B.Add<RoomItemsManager>(B.Go("RoomItemsManager"), "_level", level, "DrytsTytsPrefab", marker, "_tutorialPhaseOne", new List<GameObject> { hints[0] },
				"_tutorialPhaseOneHand", hand, "_tutorialPhaseTwo", new List<GameObject> { hints[1] });
			// The scene controller receives the item, swipe and helper managers created above.
			B.Add<RoomSceneController>(B.Go("RoomSceneController"), "_roomItemsManager", manager, "_roomSwypeManager", swype, "_roomСharacterManager", character);
			B.Add<AchiveCheck>(B.Go("AchiveCheck"));
			B.Add<RoomsPlatformController>(B.Go("PlatformController"));
			// The Interactive sound uses room.Clips, filled by every Item, Toy and Sound call
			// above, so each stored _soundId indexes its own clip.
			B.Add<SceneSoundManager>(B.Go("SceneSounds"), "_sounds", new List<SceneSound>
			{
				new SceneSound { Name = "Interactive", Clips = room.Clips },
				Sound("Fixic_On_Board", "helper arrives", "helper leaves"),
				Sound("Nolik_Start_Pochinka", "Nolik: let's repair 1", "Nolik: let's repair 2"),
				Sound("Simka_Start_Pochinka", "Simka: let's repair 1", "Simka: let's repair 2"),
				Sound("Nolik_Start_Vse_Pochineno", "Nolik: all repaired 1", "Nolik: all repaired 2"),
				Sound("Simka_Start_Vse_Pochineno", "Simka: all repaired 1", "Simka: all repaired 2"),
				Sound("Bolt", "bolt found", "bolt puff"),
				Sound("Nolik_Find", "Nolik: found me"),
				Sound("Simka_Find", "Simka: found me"),
				Sound("Spider", "spider comes down", "spider tapped"),
				Sound("WindowShowHide", "window"),
				Sound("Achive_Recieved_Music", "achievement music"),
				Sound("Achive_Recieved", "achievement voice"),
			});
		}

		// The room picker: a shade, one preview button per room on a strip that scrolls by 10, page marks, a close button.
		static void RoomPicker(GameObject camGo, tk2dCamera tk)
		{
			var picker = B.Go("RoomPicker", camGo, 0f, 0f, 2f);
			var shade = B.Go("Shade", picker, 0f, 0f, 1f);
			// The shade's 22 by 14 box starts disabled.
			B.Box(shade, 22f, 14f).enabled = false;
			var area = B.Go("PickerArea", picker);
			var strip = B.Go("Strip", area);
			var previews = RoomOrder.Select((l, n) =>
			{
				// Previews sit 10 apart from x 0 to 60, which matches the scroll's _scrollLenght
				// of 60 and its 7 elements.
				var preview = B.Go(Levels.GetLevelName(l), strip, 10f * n, 0.5f);
				B.Box(preview, 8f, 5f).enabled = false;
				return B.Add<ChooseRoomButton>(preview, "_levelToLoad", l);
			}).ToList();
			var pagesGo = B.Go("Pages", area, 0f, -4.5f);
			var pages = RoomOrder.Select((l, n) =>
			{
				// Page marks sit at x n - 3, so the seven marks run from -3 to 3, centred under
				// the picker.
				var page = B.Go("Page" + (n + 1), pagesGo, n - 3f);
				return B.Add<ChooseRoomScrollPage>(page, "_sprite", page.AddComponent<MeshRenderer>());
			}).ToList();
			var pageController = B.Add<ChooseRoomScrollPageController>(pagesGo, "_pages", pages, "_activePage", B.Go("ActivePage", pagesGo).transform);
			var close = Gui<ChooseRoomHideButton>("CloseRoomsButton", area, 9.2f, 5.5f, 0f);
			// The close button starts with its collider off; the manager receives this collider as
			// _closeBtnCollider.
			close.collider.enabled = false;
			var scroll = B.Add<ChooseRoomScroll>(area, "_camera", tk, "_scrollableObject", strip, "_elemsCount", 7, "_offset", -10f, "_scrollLenght", 60f,
				"_levelPreviews", previews.Select(a => a.transform).ToList(), "_pageController", pageController, "_buttons", previews);
			// The area is deactivated only after its scroll and children are wired; the manager
			// still gets it as _scrollableAreaGO.
			area.SetActive(false);
			B.Add<ChooseRoomManager>(picker, "_shadows", new List<tk2dSprite> { B.Sprite(shade) }, "_scrollableArea", scroll, "_scrollableAreaGO", area,
				"_levelPreview", previews.Select(a => a.gameObject).ToList(), "_closeBtnCollider", close.collider);
		}

		// A GUI button (1.6 square), with an Animator (the side buttons' shown state).
		static T Gui<T>(string name, GameObject parent, float x, float y, float z, params object[] fields) where T : Component
		{
			var go = B.Go(name, parent, x, y, z);
			B.Sprite(go);
			B.Box(go, 1.6f, 1.6f);
			go.AddComponent<Animator>();
			return B.Add<T>(go, fields);
		}

		static T Item<T>(RoomParts room, RoomItem item) where T : RoomItem_scene
		{
			// Each item gets a 2.4 square tap box.
			var go = room.Place(item.Name, 2.4f);
			go.AddComponent<Animator>();
			// The tagged point sits at the item's upper right, 0.9 up and 0.9 across from its
			// centre.
			B.Go("wp_DrytsTyts", go, 0.9f, 0.9f).tag = "wp_DrytsTyts";
			// The smoke child starts inactive.
			B.Go("smoke", go).SetActive(false);
			// The clip is named after the item, and its index becomes _soundId.
			return B.Add<T>(go, "_itemType", item.Item, "_soundId", room.Sound(item.Name));
		}

		static T Toy<T>(RoomParts room, string name, float size = 1.6f, Enums.Achives? achive = null) where T : InteractiveObject
		{
			// Every toy call passes a size above 0, so each toy gets a collider.
			var go = room.Place(name, size);
			go.AddComponent<Animator>();
			// When an achievement is given, the achiever sits on the same object as the toy, added
			// before it.
			if (achive != null)
			{
				B.Add<InteractiveObject_Achiver>(go, "_achive", achive.Value);
			}
			return B.Add<T>(go, "_soundId", room.Sound(name));
		}

		// Empty places under parent at the given y and each x.
		static List<Transform> Places(GameObject parent, string name, float y, params float[] xs)
		{
			// Makes one object per x, all at the same y. For example, y 0.5 with x -1, 0 and 1
			// gives three places in a row.
			return xs.Select(x => B.Go(name, parent, x, y).transform).ToList();
		}

		static FixicPath HelperPath(GameObject helper, float x)
		{
			Func<float, Transform> at = y => B.Go("HelperPath", helper, x, y).transform;
			// The shown point is one object that ends the arrival path and starts the away path.
			// Each at(-12f) makes a new object, so the two off-screen ends are separate.
			var shown = at(-3.5f);
			return new FixicPath { PathArrived = new[] { at(-12f), shown }, PathAway = new[] { shown, at(-12f) } };
		}

		static Transform Child(Component parent, string name)
		{
			// It creates a new child and does not look for an existing one.
			return B.Go(name, parent.gameObject).transform;
		}

		static List<tk2dSprite> Sprites(Component parent, params string[] names)
		{
			return names.Select(n => B.Sprite(B.Go(n, parent.gameObject))).ToList();
		}

		static ParticleSystem Particles(Component parent, string name)
		{
			return B.Go(name, parent.gameObject).AddComponent<ParticleSystem>();
		}

		static SceneSound Sound(string name, params string[] clips)
		{
			// Makes one clip per name, in the order given.
			return new SceneSound { Name = name, Clips = clips.Select(c => new AudioClip(c, 1f)).ToList() };
		}

		// A prefab asset (not in the scene) that the scripts copy with Instantiate.
		static GameObject Asset(string name)
		{
			// B.Prefab receives a builder function rather than an already built object.
			return B.Prefab(() => B.Sprite(B.Go(name, (Transform)null)).gameObject);
		}
	}
}
