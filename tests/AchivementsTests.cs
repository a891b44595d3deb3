/*
 * Drives a scripted Device through waits, taps, drags and swipes, then checks the lines it prints:
 * analytics events, scene dumps, achievement reports to Google Play and started movies. Each test
 * builds its own Device, and counters are seeded beforehand by calling the game's PlayerPrefs
 * through the device's static-call hook. Scripts given to Run are newline-separated commands, so
 * each prefix constant ends in a newline before more commands are appended. Look and Walk read
 * what an object currently shows, and X pulls one x coordinate out of a scene dump. A test that
 * ends with the exception check fails on any output line starting with [exception].
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// Achievements: earning them in a room (the window), the Achivements board, Google Play and the cartoons. Counters that a
	// test prepares are the game's own PlayerPrefs.
	public class AchivementsTests
	{
		const string Room = "wait 8\ntap StartButton\nwait 4\n";        // the tutorial kitchen, with its bolt
		// The tutorial oven's repair (as GameTests plays it), then back in the kitchen.
		const string OvenRepaired = "wait 5\ntap StartButton\nwait 3\ntap Oven\nwait 3\ndrag Hand(Clone) to Junk(Clone)\nwait 2\n" +
			"drag BuildingFoam(Clone) to Hole(Clone)\nwait 2\ndrag Screwdriver(Clone) to OldPart(Clone)\nwait 2\ndrag OldPart(Clone) to TrashBasket\nwait 4\n" +
			"drag NewPart(Clone) to OldPart(Clone)\nwait 3\ndrag Screwdriver(Clone) to OldPart(Clone)\nwait 6\ntap TydyschBackButton\nwait 4\n";
		const string Board = "wait 8\ntap AchievementsButton\nwait 3\n";
		/// <summary>
		/// Full name of the game's static type that PlusOne calls through Device.Static.
		/// </summary>
		const string Directory = "Assets.Scripts.Com.Achives.AchiveDirectory";

		/// <summary>
		/// Arguments come in key, value pairs, and each pair becomes one PlayerPrefs.SetInt call
		/// inside the device before the script runs.
		/// </summary>
		static void Counters(Device d, params object[] keysAndValues)
		{
			for (var i = 0; i < keysAndValues.Length; i += 2)
			{
				d.Static("UnityEngine.PlayerPrefs", "SetInt", keysAndValues[i], keysAndValues[i + 1]);
			}
		}

		static void PlusOne(Device d, string achive)
		{
			// Gets the game's achievement enum without naming it: the bolt entry found by its
			// Google id has a field Achive whose declared type is that enum, so the name can be
			// parsed into it.
			var type = d.Static(Directory, "FindAchiveViaGoggleAchiveId", "ACHIEVEMENT_ID_BOLT").GetType().GetField("Achive").FieldType;
			d.Static(Directory, "AchivePlusOne", Enum.Parse(type, achive));
		}

		static Type Of(object o, string name)
		{
			// The first assembly in the object's load context that defines the type wins; First
			// throws when none does.
			return AssemblyLoadContext.GetLoadContext(o.GetType().Assembly).Assemblies.Select(a => a.GetType(name)).First(t => t != null);
		}

		// What an object shows: the text of each shown label and name#sprite of each shown sprite under it.
		static string Look(Device d, string name)
		{
			var shown = new List<string>();
			Walk(((dynamic)d.Static("UnityEngine.GameObject", "Find", name)).transform, shown);
			return string.Join(" | ", shown);
		}

		/// <summary>
		/// Depth first, parent before children; an object adds entries only while its renderer
		/// exists and is enabled, but the children of a hidden object are still visited.
		/// </summary>
		static void Walk(dynamic t, List<string> shown)
		{
			dynamic go = t.gameObject, r = go.renderer;
			if (r != null && r.enabled)
			{
				dynamic text = go.GetComponent(Of(go, "tk2dTextMesh")), sprite = go.GetComponent(Of(go, "tk2dSprite"));
				// An empty label adds nothing, so a line of text that is blank on screen does not
				// leave an empty entry between the separators.
				if (text != null && text.text != "") shown.Add((string)text.text);
				if (sprite != null) shown.Add(go.name + "#" + sprite.spriteId);
			}
			foreach (dynamic c in t)
			{
				Walk(c, shown);
			}
		}

		static float X(string scene, string name)
		{
			// Takes the first number after "name (" up to a comma in the scene dump, so
			// "Camera/Cartoon (120.5, 3.0, 0.0)" gives 120.5; without a match the empty group
			// makes Parse throw.
			return float.Parse(Regex.Match(scene, Regex.Escape(name) + @" \((-?[\d.]+),").Groups[1].Value, CultureInfo.InvariantCulture);
		}

		[Fact]
		public void FindingTheBoltShowsItsWindowWithTheItemAndATapClosesIt()
		{
			var d = new Device();
			var earned = d.Run(Room + "tap Bolt\nwait 3\nscene");
			Assert.Contains("[analytics] flurry Achives AchiveBolt=AchiveRecived", earned);
			Assert.Contains("achiveRecieved(Clone)/AchiveWindow", earned);
			Assert.Contains("Bolt(Clone)#0 | Bolt finder", Look(d, "AchiveWindow"));
			// The window's scene path is gone after one tap.
			Assert.DoesNotContain("(Clone)/AchiveWindow", d.Run("tap AchiveWindow\nwait 1\nscene"));
			Assert.DoesNotContain(d.Output, l => l.StartsWith("[exception]"));
		}

		[Fact]
		public void TwoEarnedByOneRepairShowOneAfterTheOtherEachWithItsOwnMedal()
		{
			var d = new Device();
			// Counters are preset so that a single oven repair earns both FixikRank1 and the Oven
			// bronze medal, which then appear in two windows one after the other.
			Counters(d, "AchiveOven", 2, "FixikRank1", 2, "FixikRank2", 2, "FixikRank3", 2, "FixikRank4", 2);
			Assert.Contains("AchiveFixikRank1=AchiveRecived", d.Run(OvenRepaired));
			var second = d.Run("tap AchiveWindow\nwait 3\nscene");
			Assert.Contains("AchiveOven=AchiveRecivedBronze", second);
			Assert.Contains("(Clone)/AchiveWindow", second);
			Assert.Contains("Medal#1 | Oven fixer", Look(d, "AchiveWindow"));
			Assert.DoesNotContain("(Clone)/AchiveWindow", d.Run("tap AchiveWindow\nwait 3\nscene"));
			Assert.DoesNotContain(d.Output, l => l.StartsWith("[exception]"));
		}

		[Fact]
		public void BoardShowsRanksMedalsAndWhatTheNextNeedsSwipesAndGoesHome()
		{
			var d = new Device();
			Counters(d, "Bolt", 4, "AchiveCamera", 1);
			var board = d.Run(Board + "scene");
			// With Bolt at 4 the board shows medal sprite 1 and counts toward the third medal at 4
			// + 6 = 10.
			Assert.Equal("Medal#1 | Bolt finder | 6 more for the third medal", Look(d, "Bolt"));
			Assert.Equal("Camera fixer | 2 more for the second medal", Look(d, "Camera"));
			Assert.Equal("Spider catcher | 1 more for the first medal", Look(d, "Spider"));
			// Swiping 600 to the left must move the cartoon button more than 8 units left of where
			// the first dump showed it.
			Assert.True(X(d.Run("swipe -600\nwait 1\nscene"), "Camera/Cartoon") < X(board, "Camera/Cartoon") - 8f);
			Assert.Contains("[scene] HomeScene", d.Run("tap HomeButton\nwait 3\nscene"));
			Assert.DoesNotContain(d.Output, l => l.StartsWith("[exception]"));
		}

		[Fact]
		public void OneRankAchievementsAtTheirRankAskForNothingMore()
		{
			var d = new Device();
			Counters(d, "GodCow", 1, "FixikRank1", 3);
			d.Run(Board);
			Assert.Equal("Lucky cow", Look(d, "GodCow"));
			Assert.Equal("Young fixer", Look(d, "FixikRank1"));
		}

		[Fact]
		public void EarnedAchievementsReachGooglePlayAndItsButtonShowsThem()
		{
			var d = new Device();
			// Earns the bolt, closes its window and goes home, so the report of the later Google
			// button tap comes from what was saved.
			d.Run(Room + "tap Bolt\nwait 3\ntap AchiveWindow\nwait 1\ntap HomeButton\n");
			Assert.Contains("[achievements] ACHIEVEMENT_ID_BOLT unlocked steps=1", d.Run(Board + "tap GoogleButton"));
		}

		[Fact]
		public void AnAchievementWithoutAGoogleIdIsNotSentToGooglePlay()
		{
			var d = new Device();
			// Lets the game start before its static method is called directly.
			d.Run("wait 3");
			PlusOne(d, "Drill");
			Assert.Contains("[achievements] none", d.Run(Board + "tap GoogleButton"));
		}

		[Fact]
		public void AnEarnedItemsCartoonButtonPlaysItsCartoon()
		{
			var d = new Device();
			Counters(d, "AchiveCamera", 1);
			Assert.Contains("[movie] about_camera.mp4", d.Run(Board + "tap Camera/Cartoon"));
		}

		[Fact]
		public void NoCartoonButtonUnearnedWithoutACartoonOrInAnotherLanguage()
		{
			var d = new Device();
			Counters(d, "AchiveCamera", 1, "AchiveIron", 1);
			var board = d.Run(Board + "scene");
			Assert.DoesNotContain("Casket/Cartoon", board);
			Assert.DoesNotContain("Iron/Cartoon", board);
			// The same counter in a Russian session must not show the camera's cartoon button.
			var russian = new Device(null, "--lang", "Russian");
			Counters(russian, "AchiveCamera", 1);
			Assert.DoesNotContain("Camera/Cartoon", russian.Run(Board + "scene"));
		}
	}
}
