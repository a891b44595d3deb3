/*
 * Drives the oven repair and its hint, cartoon, back and ad paths, and checks the results through
 * printed sound, scene and dialog lines, PlayerPrefs and the battery JSON. The helpers reach into
 * the game by reflection. Game finds the game's assembly from the type of the first RoomItems
 * entry. Open sets the static item and room that GameScene reads, then loads that scene directly.
 * Names lists the distinct child names under a live object. Pref returns -1 for an unset int key,
 * so a 0 means the key was stored as zero.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// GameScene's jobs, each from the player's start: on a fresh device the tutorial kitchen has the oven broken, whose repair
	// is hiding the junk (hand), filling the hole (building foam) and replacing the old part (screwdriver, bin, new part,
	// screwdriver).
	public class GameTests
	{
		/// <summary>
		/// Logo and intro, start into the tutorial kitchen, then tap the broken oven and wait for
		/// GameScene.
		/// </summary>
		const string ToOven = "wait 5\ntap StartButton\nwait 3\ntap Oven\nwait 3\n";

		static int Pref(Device d, string key)
		{
			return (int)d.Static("UnityEngine.PlayerPrefs", "GetInt", key, -1);
		}

		static int Batteries(Device d)
		{
			return int.Parse(Regex.Match(d.Pref("AppCache/Battery.cfg"), "_currentBatteryCount\":(\\d+)").Groups[1].Value);
		}

		// The names of the objects under a live object (found by name).
		static string[] Names(Device d, string name)
		{
			var go = d.Static("UnityEngine.GameObject", "Find", name);
			// The generic method is made over object, so components of the object and all its
			// children come back; Distinct collapses one child's several components to a single
			// name.
			var all = (IEnumerable)go.GetType().GetMethod("GetComponentsInChildren", Type.EmptyTypes).MakeGenericMethod(typeof(object)).Invoke(go, null);
			return all.Cast<object>().Select(c => c.GetType().GetProperty("name").GetValue(c).ToString()).Distinct().ToArray();
		}

		static System.Reflection.Assembly Game(Device d)
		{
			// Indexes entry 0, so this throws if RoomItems.Items is empty.
			return ((IList)d.Static("Assets.Scripts.Com.Scenes.RoomItems", "Items"))[0].GetType().Assembly;
		}

		// Opens the repair of an item as a room's tap does (for items that no fresh start breaks).
		static string Open(Device d, string item, string room)
		{
			var game = Game(d);
			var consts = game.GetType("Assets.Scripts.Com.GlobalConsts");
			// The item and room strings must name enum members exactly, or Enum.Parse throws; the
			// room is where the way back from the repair leads.
			consts.GetField("ItemForGameLevel").SetValue(null, Enum.Parse(game.GetType("Assets.Scripts.Com.Enums+ItemType"), item));
			consts.GetField("LevelForBackFromGame").SetValue(null, Enum.Parse(game.GetType("Assets.Scripts.Com.Enums+Level"), room));
			d.Static("UnityEngine.Application", "LoadLevel", "GameScene");
			// The wait lets GameScene build; its output is returned so callers can look for
			// exceptions.
			return d.Run("wait 3");
		}

		[Fact]
		public void RepairingTheOvenSavesItRepairedCountsItAndPaysTwoBatteriesAPart()
		{
			var d = new Device();
			var start = d.Run(ToOven);
			// The oven is at LevelStart before any instrument is used.
			Assert.Contains("ItemOven=LevelStart", start);
			// The drags follow the repair order, and each wait gives the previous step time to
			// play out before the next one.
			var end = d.Run("drag Hand(Clone) to Junk(Clone)\nwait 2\ndrag BuildingFoam(Clone) to Hole(Clone)\nwait 2\n" +
				"drag Screwdriver(Clone) to OldPart(Clone)\nwait 2\ndrag OldPart(Clone) to TrashBasket\nwait 4\n" +
				"drag NewPart(Clone) to OldPart(Clone)\nwait 3\ndrag Screwdriver(Clone) to OldPart(Clone)\nwait 6\nscene");
			Assert.DoesNotContain("Papus_Wrong", end);
			Assert.DoesNotContain("[exception]", start + end);
			Assert.Contains("[sound] ItemPartRemoved", end);
			Assert.Contains("[sound] ItemPartPlaced", end);
			Assert.Contains("[sound] BrokenItemEnd", end);
			Assert.Contains("Tydysch/TydyschBackButton", end);
			// After the repair, Oven and Oven_ChanceOfBreakage are back to 0, while the
			// achievement, the rank and the repaired-items count are each 1.
			Assert.Equal(new[] { 0, 0, 1, 1, 1 }, new[] { "Oven", "Oven_ChanceOfBreakage", "AchiveOven", "FixikRank1", "REPAIRED_ITEMS_COUNT_0" }.Select(k => Pref(d, k)));
			// 36 = 30 + 2 for each of the three parts (junk, hole, old part).
			Assert.Equal(36, Batteries(d));
			Assert.Contains("[scene] KitchenRoom", d.Run("tap TydyschBackButton\nwait 3\nscene"));
		}

		[Fact]
		public void AWrongInstrumentSoundsWrongAndFliesBackRepairingNothing()
		{
			var d = new Device();
			var output = d.Run(ToOven + "drag Hand(Clone) to Hole(Clone)\nwait 1\nscene");
			Assert.Contains("[sound] Papus_Wrong", output);
			// The hand lands back in an instrument slot at x 7.8 and the hole is still listed, so
			// nothing was repaired.
			Assert.Matches(@"Slots/Slot\d/Hand\(Clone\) \(7\.8, ", output);
			Assert.Contains("/Hole(Clone)", output);
			Assert.Equal(30, Batteries(d));
		}

		[Fact]
		public void AHintTakesThreeBatteriesAndShowsTheNextPartsInstrument()
		{
			var d = new Device();
			d.Run(ToOven + "tap HelpButton");
			// A hint costs 3: 30 becomes 27.
			Assert.Equal(27, Batteries(d));
			var game = d.Static("UnityEngine.GameObject", "Find", "Game");
			// The expected hint comes from the live game: the controller on Game returns a broken
			// part, and that part's instrument name, capitalized, plus Hint(Clone) must appear
			// under the help bubble.
			var controller = game.GetType().GetMethod("GetComponent", new[] { typeof(Type) })
				.Invoke(game, new object[] { Game(d).GetType("Assets.Scripts.Com.Game.GameController") });
			var part = controller.GetType().GetMethod("GetRandomBrokenPart").Invoke(controller, null);
			var tool = part.GetType().GetMethod("GetInstrument").Invoke(part, null).ToString();
			Assert.Contains(char.ToUpperInvariant(tool[0]) + tool.Substring(1) + "Hint(Clone)", Names(d, "HelpBubble(Clone)"));
			// A second tap while the hint is up charges nothing more.
			d.Run("wait 1\ntap HelpButton");
			Assert.Equal(27, Batteries(d));
		}

		[Fact]
		public void AHintWorksAgainAfterLeavingWithAPartHeldOut()
		{
			var d = new Device();
			// The screwdriver takes the old part out, back leaves the game, and on return the hint
			// still works and takes its 3.
			d.Run(ToOven + "drag Screwdriver(Clone) to OldPart(Clone)\nwait 2\nback\nwait 3\ntap Oven\nwait 3\ntap HelpButton");
			Assert.Equal(27, Batteries(d));
		}

		[Fact]
		public void AHintWithTwoBatteriesOpensTheStore()
		{
			var d = new Device();
			d.Run("wait 5");
			// Rewrites the saved count to 2, below the hint's price of 3, then reboots so the new
			// count is read.
			d.Static("UnityEngine.PlayerPrefs", "SetString", "AppCache/Battery.cfg", Regex.Replace(d.Pref("AppCache/Battery.cfg"), "_currentBatteryCount\":\\d+", "_currentBatteryCount\":2"));
			d = new Device(d.Data);
			d.Run(ToOven + "tap HelpButton\nwait 1");
			// Instead of charging, the hint opens the store popup, and the count stays 2.
			Assert.True((bool)d.Static("Assets.Scripts.Com.PopupManager", "IsPopupOpened"));
			Assert.Equal(2, Batteries(d));
		}

		[Fact]
		public void TheBackButtonAndTheBackKeyLoadTheItemsRoom()
		{
			var d = new Device();
			Assert.Contains("[scene] KitchenRoom", d.Run(ToOven + "tap BackButton\nwait 3\nscene"));
			// The back key does the same as the button, and a fresh player gets no ad on the way.
			var output = d.Run("tap Oven\nwait 3\nback\nwait 3\nscene");
			Assert.Contains("[scene] KitchenRoom", output);
			Assert.DoesNotContain("[ad]", output);
		}

		[Fact]
		public void WithAdsActiveTheWayBackGoesThroughTheInterstitial()
		{
			var d = new Device();
			// Rank set in this boot before entering; the ad line must come before the kitchen
			// scene line.
			d.Static("UnityEngine.PlayerPrefs", "SetInt", "FixikRank1", 4);
			var output = d.Run(ToOven + "tap BackButton\nwait 3\nscene");
			Assert.Matches(@"\[ad\] show[\s\S]*\[scene\] KitchenRoom", output);
		}

		[Fact]
		public void TheCartoonPlaysAndTheRepairGoesOn()
		{
			var d = new Device();
			// Playing the cartoon doesn't stop the repair: the first right move still sounds
			// right.
			Assert.Contains("[movie] about_oven.mp4", d.Run(ToOven + "tap CartoonButton"));
			Assert.Contains("[sound] Papus_Right", d.Run("drag Hand(Clone) to Junk(Clone)\nwait 2"));
		}

		[Fact]
		public void TheElectricMeterOpensAgainAndAgainInTheSameRun()
		{
			var d = new Device();
			d.Run("wait 5");
			// Three openings in one boot, their outputs joined, must print no exception.
			Assert.DoesNotContain("[exception]", Open(d, "H_ElectricMeter", "HallRoom") + Open(d, "H_ElectricMeter", "HallRoom") + Open(d, "H_ElectricMeter", "HallRoom"));
		}

		[Fact]
		public void APartScrubbedInTwoPhasesPaysTwoBatteriesOnce()
		{
			// The camera: a scratch (glue, then the yellow airbrush in phase three), a gap (oiler), an old part (screwdriver).
			var d = new Device();
			d.Run("wait 5");
			Open(d, "L_Camera", "LivingRoom");
			var output = d.Run("drag Glue(Clone) to Scratch(Clone)\nwait 2\ndrag Oiler(Clone) to Gap(Clone)\nwait 2\n" +
				"drag Screwdriver(Clone) to OldPart(Clone)\nwait 2\ndrag OldPart(Clone) to TrashBasket\nwait 4\n" +
				"drag NewPart(Clone) to OldPart(Clone)\nwait 3\ndrag AirbrushYellow(Clone) to Scratch(Clone)\nwait 6\nscene");
			Assert.Contains("Tydysch/TydyschBackButton", output);
			// Also 36: the scratch's two phases pay once, so the three parts pay 2 each.
			Assert.Equal(36, Batteries(d));
		}
	}
}
