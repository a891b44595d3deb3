using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.Sound;
using Assets.Scripts.Game;
using UnityEngine;
using Tool = Assets.Scripts.Com.Enums.Instruments;

namespace Player
{
	// GameScene's prefabs: the four backgrounds, an instrument (with its hint picture) for each Enums.Instruments, the
	// help bubble and the touch-help hand the scene's fields hold, and every item in Game/Items/<ItemType> from one builder.
	public static partial class Prefabs
	{
		// The instruments that scrub (Instrument_Shading); the others act when dropped on a part (Instrument).
		static readonly Tool[] Shading = { Tool.broom, Tool.sponge, Tool.cottonSwab, Tool.waterCompressor, Tool.buildingFoam, Tool.glassGlue, Tool.airbrushYellow };
		static readonly Tool[] HideTools = { Tool.hand, Tool.pliers, Tool.plunger, Tool.needle };
		static readonly Tool[] ShowTools = { Tool.insulatingTape, Tool.glue, Tool.soldering, Tool.welding, Tool.oiler };
		static readonly Tool[] GrimeTools = { Tool.sponge, Tool.broom, Tool.cottonSwab, Tool.waterCompressor };
		static readonly Tool[] FoamTools = { Tool.buildingFoam, Tool.glassGlue };
		static readonly Tool[] ComboTools = { Tool.glue, Tool.soldering };
		static readonly Tool[] FastenTools = { Tool.screwdriver, Tool.adjustableWrench, Tool.screwdriverStar, Tool.rivetGun };
		// Seconds of scrubbing a grime, foam or paint part needs: short, as a drag of the player rests on the part a frame or two.
		const float ScrubTime = 0.05f;

		enum Kind { Hide, Show, Grime, Foam, Combo }

		static partial void AddGame()
		{
			foreach (var name in new[] { "commonBG", "bathroomBG", "cabinetBG", "laboratoryBG" })
			{
				Builders["Game/BGs/" + name] = () => GameBG(name);
			}
			foreach (var tool in Enum.GetValues(typeof(Tool)).Cast<Tool>().Where(t => t != Tool.none))
			{
				Builders["Game/Instruments/" + ToolName(tool)] = () => Instrument(tool);
				Builders["Game/Instruments/Help/" + ToolName(tool)] = () => Look(ToolName(tool) + "Hint");
			}
			Builders["Game/HelpBubble"] = HelpBubble;
			Builders["Game/TouchHelp"] = () => { var hand = Look("TouchHelp"); hand.AddComponent<HelpTrashBasket>(); return hand; };
			foreach (var type in Enum.GetValues(typeof(Enums.ItemType)).Cast<Enums.ItemType>())
			{
				Builders["Game/Items/" + type] = () => Item(type);
			}
		}

		public static string ToolName(Tool tool)
		{
			var s = tool.ToString();
			return char.ToUpperInvariant(s[0]) + s.Substring(1);
		}

		// A blank placeholder picture (a sprite that can be shown and hidden).
		public static GameObject Look(string name, GameObject parent = null, float x = 0f, float y = 0f, float alpha = 1f)
		{
			var go = B.Go(name, parent, x, y);
			B.Sprite(go).color = new Color(1f, 1f, 1f, alpha);
			go.AddComponent<MeshRenderer>();
			return go;
		}

		static GameObject GameBG(string name)
		{
			var bg = Look(name);
			B.Add<GameBGOptions>(bg, "CameraSkyBoxColor", Color.white, "PanelTopPhaseOneColor", Color.green, "PanelTopPhaseTwoColor", Color.yellow,
				"PanelTopPhaseThreeColor", Color.blue, "PanelPhaseOneColor", Color.green, "PanelPhaseTwoColor", Color.yellow, "PanelPhaseThreeColor", Color.blue);
			return bg;
		}

		// An instrument for the panel: its first child is the picture the tweens move (with the Animator); the root is dragged.
		static GameObject Instrument(Tool tool)
		{
			var go = B.Go(ToolName(tool));
			Look("look", go).AddComponent<Animator>();
			Draggable(go, 1.6f);
			if (Shading.Contains(tool))
			{
				B.Add<Instrument_Shading>(go, "_instrument", tool);
			}
			else
			{
				B.Add<Assets.Scripts.Com.Game.Instrument>(go, "_instrument", tool);
			}
			return go;
		}

		// A box that takes touches and a drag item (off until the script turns dragging on).
		static void Draggable(GameObject go, float size)
		{
			B.Box(go, size, size);
			go.AddComponent<tk2dUIItem>();
			go.AddComponent<tk2dUIDragItem>().enabled = false;
		}

		static GameObject HelpBubble()
		{
			var help = B.Go("HelpBubble");
			B.Add<HelpController>(help, "_bubleSprite", Look("bubble", help).GetComponent<tk2dSprite>(),
				"_bubleUpWP", B.Go("up", help, 0f, -1.5f).transform, "_bubleBottomWP", B.Go("bottom", help, 0f, 1.5f).transform);
			return help;
		}

		// The item: its body with the end animation's tagged parts, two simple broken parts and a composite one (by the
		// item's number, so that the items together use every kind of part and every instrument), and an intact decoration.
		static GameObject Item(Enums.ItemType type)
		{
			var n = (int)type;
			var item = B.Go(type.ToString(), (Transform)null, -2f, 0f, 0f);
			var body = Look("Body", item);
			Look("Fan", body).tag = "BrokenPartRotate";
			Look("Motor", body).tag = "BrokenPartShake";
			Look("Lamp", body, 0f, 0f, 0f).tag = "BrokenPartShow";
			var sparks = B.Go("Sparks", body);
			sparks.tag = "BrokenPartParticleOn";
			sparks.AddComponent<ParticleSystem>().enableEmission = false;
			var cover = new List<tk2dSprite> { Look("Cover", item, 0f, 0f, 0f).GetComponent<tk2dSprite>() };
			if (type == Enums.ItemType.L_Camera)
			{
				B.Add<EndGameCameraAnimation>(item, "_coverSprites", cover, "_timeAnim", 3f, "_flash", Look("Flash", item, 0f, 0f, 0f));
			}
			else
			{
				B.Add<EndGameItemAnimation>(item, "_coverSprites", cover, "_timeAnim", 3f);
			}
			Extras(type, body);

			var broken = new List<BrokenPart_Init>
			{
				PartInit(item, "PlaceA", -3f, Simple((Kind)(n % 5), n)),
				PartInit(item, "PlaceB", 0f, Simple((Kind)((n + 2) % 5), n)),
				PartInit(item, "PlaceC", 3f, Composite(n)),
			};
			PartInit(item, "Decor", -1.5f, null);
			B.Add<BrokenItem_GameInitializer>(item, "_sound", Sound(type + "_Sound", 1, 2f, true), "_startSceneSound", Sound(type + "_Start", 1, 2f, false, true),
				"_countBrokenParts", 3, "_countNecessarilyBroken", 3, "_iPhoneScaleKoef", 0.8f, "_necessarilyBroken", broken);
			return item;
		}

		// A place with two spots: one gets the broken part, the other the intact one (both intact if it is not broken).
		static BrokenPart_Init PartInit(GameObject item, string name, float x, GameObject broken)
		{
			var place = B.Go(name, item, x);
			var spots = new List<Transform> { B.Go("Top", place, 0f, 1.5f).transform, B.Go("Bottom", place, 0f, -1.5f).transform };
			var data = new BrokenPart_InitData { PartBroken = broken, PartNotBroken = Look("Intact"), PartParents = spots };
			return B.Add<BrokenPart_Init>(place, "_partsBroken", new List<BrokenPart_InitData> { data });
		}

		static GameObject Simple(Kind kind, int n)
		{
			var go = B.Go(new[] { "Junk", "Gap", "Dirt", "Hole", "Scratch" }[(int)kind]);
			B.Box(go, 2.5f, 2.5f);
			var sprites = new List<tk2dSprite> { Look("look", go, 0f, 0f, kind == Kind.Show || kind == Kind.Foam ? 0f : 1f).GetComponent<tk2dSprite>() };
			switch (kind)
			{
				case Kind.Hide:
					B.Add<BrokenPart_SimpleHide>(go, "_instrument", HideTools[n % 4], "_sprites", sprites, "_hideTime", 1f);
					break;
				case Kind.Show:
					var on = Look("Fixed", go);
					on.SetActive(false);
					B.Add<BrokenPart_SimpleShow>(go, "_instrument", ShowTools[n % 5], "_sprites", sprites, "_hideTime", 1f,
						"_switchOffObjects", new List<GameObject> { Look("Broken", go) }, "_switchOnObjects", new List<GameObject> { on },
						"_goToRotate", new List<GoToRotate> { new GoToRotate { RotateObject = Look("Lever", go), Angle = 90f } });
					break;
				case Kind.Grime:
					B.Add<BrokenPart_SimpleShadingGrim>(go, "_instrument", GrimeTools[n % 4], "_sprites", sprites, "_fadeOutTime", ScrubTime);
					break;
				case Kind.Foam:
					B.Add<BrokenPart_SimpleShadingFoam>(go, "_instrument", FoamTools[n % 2], "_sprites", sprites, "_fadeOutTime", ScrubTime);
					break;
				default:
					B.Add<BrokenPart_ComboShading>(go, "_instrument", Tool.airbrushYellow, "_instrumentPhaseOne", ComboTools[n % 2],
						"_color", Color.gray, "_sprites", sprites, "_fadeOutTime", ScrubTime);
					break;
			}
			return go;
		}

		// A part taken out with one instrument and thrown in the bin, replaced by a new part from the panel (one of the four
		// kinds of Instrument_NewPart) and fastened with an instrument (none for every third item: the new part finishes it).
		static GameObject Composite(int n)
		{
			var go = B.Go("OldPart");
			Draggable(go, 2.5f);
			Look("OldPart", go).AddComponent<Animator>();
			Look("Fasteners", go).tag = "FastenersSprites";
			var bolts = Look("Bolts", go);
			bolts.SetActive(false);
			var tool = FastenTools[n % 4];
			B.Add<BrokenPart_Сomposite>(go, "_panelPrefab", NewPart(n % 4), "_phaseOneInstrument", tool, "_phaseThreeInstrument", n % 3 == 1 ? Tool.none : tool,
				"_isShakeOnStart", n % 2 == 0, "_onObjects", new List<GameObject> { bolts },
				"_showedSprites", new List<tk2dSprite> { Look("Glued", go, 0f, 0f, 0f).GetComponent<tk2dSprite>() },
				"_hidedSprites", new List<tk2dSprite> { Look("Cracked", go).GetComponent<tk2dSprite>() });
			return go;
		}

		static GameObject NewPart(int variant)
		{
			var go = B.Go("NewPart");
			Draggable(go, 2f);
			var look = Look("look", go);
			switch (variant)
			{
				case 0:
					B.Add<Instrument_NewPart>(go);
					break;
				case 1:
					B.Add<Instrument_NewPartScaling>(go, "_panelPartScale", 0.6f, "_panelPartAngle", 30f);
					break;
				case 2:
					B.Add<Instrument_NewPartSubstitution>(go);
					B.Add<BrokenPart_PanelPart>(look, "_panelPartSprite", new List<tk2dSprite> { Look("Packed", look).GetComponent<tk2dSprite>() },
						"_dragObjSprite", new List<tk2dSprite> { Look("Unpacked", look).GetComponent<tk2dSprite>() });
					break;
				default:
					B.Add<Instrument_NewPartСonsumables>(go, "_panelPartScale", 0.6f, "_cap", Look("Cap", look).GetComponent<Renderer>(),
						"_selfSprites", new List<tk2dSprite> { look.GetComponent<tk2dSprite>() });
					break;
			}
			return go;
		}

		// What single items have beside their parts: the meter's number barrels and line, the washing machine's panel
		// buttons, the aquarium's fish.
		static void Extras(Enums.ItemType type, GameObject body)
		{
			switch (type)
			{
				case Enums.ItemType.H_ElectricMeter:
					// Five black barrels and a red one; two broken black ones and a broken red one.
					var barrels = Enumerable.Repeat(typeof(ElectricMeterBarrel), 5).Concat(new[] { typeof(ElectricMeterBarrelRed),
						typeof(ElectricMeterBarrelBroken), typeof(ElectricMeterBarrelBroken), typeof(ElectricMeterBarrelRedBroken) }).ToList();
					for (var i = 0; i < barrels.Count; i++)
					{
						var barrel = B.Go("Barrel" + i, body, i * 0.5f - 2f);
						B.Set(barrel.AddComponent(barrels[i]), "_numbers", Look("numbers", barrel).GetComponent<tk2dSprite>());
					}
					B.Add<ElectrickMeterLine>(B.Go("Line", body, 1f));
					break;
				case Enums.ItemType.K_WashingMachine:
					B.Add<WashingMachine_panelButton>(B.Go("Panel", body), "_sprites",
						Enumerable.Range(0, 5).Select(i => Look("Button" + i, body).GetComponent<Renderer>()).ToList());
					break;
				case Enums.ItemType.B_Aquarium:
					B.Add<SetRandomSpriteFromList>(Look("Fish", body), "_spitesIds", new List<int> { 0, 1, 2 });
					break;
			}
		}

		// A sound of the scene: its clips are named after it (name_1, name_2 ... when it has several).
		public static SceneSound Sound(string name, int clips, float length = 1f, bool loop = false, bool onAwake = false)
		{
			var sound = new SceneSound { Name = name, Loop = loop, PlayOnAwake = onAwake };
			for (var i = 1; i <= clips; i++)
			{
				sound.Clips.Add(new AudioClip(clips == 1 ? name : name + "_" + i, length));
			}
			return sound;
		}
	}
}
