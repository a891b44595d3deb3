using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// The rooms' jobs, from the player's start. Boot() prepares the data folder (prefs.json, as the engine keeps it):
	// by default the tutorial is over (TUTOR_PHASE 2); a fresh install unlocks every lock (AppVersionController), so the
	// lock tests mark the install as done (APP_FIRST_START 1).
	public class RoomsTests
	{
		static readonly string[] Rooms = { "LivingRoom", "KitchenRoom", "BedRoom", "HallRoom", "BathRoom", "CabinetRoom", "LaboratoryRoom" };
		const string Done = "\"TUTOR_PHASE\": 2, \"APP_FIRST_START\": 1";

		static Device Boot(string ints = "\"TUTOR_PHASE\": 2", int batteries = 30)
		{
			var dir = Directory.CreateTempSubdirectory("rooms").FullName;
			var battery = "{\\\"_currentBatteryCount\\\":" + batteries + ",\\\"SpawnTime\\\":\\\"2030-01-01T00:00:00\\\",\\\"mLevelsData\\\":[]}";
			File.WriteAllText(Path.Combine(dir, "prefs.json"), "{\"Int\": {" + ints + "}, \"String\": {\"AppCache/Battery.cfg\": \"" + battery + "\"}}");
			return new Device(dir);
		}

		// Home's start button opens a random room; the room picker goes on to the one wanted. Returns its `scene` listing.
		static string Enter(Device d, string room)
		{
			d.Run("wait 6\ntap StartButton\nwait 4");
			var n = Array.IndexOf(Rooms, room) - Array.IndexOf(Rooms, (string)d.Static("UnityEngine.Application", "loadedLevelName"));
			if (n != 0)
			{
				d.Run("tap RoomsButton\nwait 1\n" + string.Concat(Enumerable.Repeat(n > 0 ? "swipe -400\nwait 0.5\n" : "swipe 400\nwait 0.5\n", Math.Abs(n))) + "tap " + room + "\nwait 4");
			}
			return d.Run("scene");
		}

		static List<string> Broken(string scene)
		{
			return scene.Split('\n').Where(a => a.Contains("Broken(Clone)")).Select(a => a.Split('/')[1]).OrderBy(a => a).ToList();
		}

		static float X(Device d, string path)
		{
			var line = d.Run("scene").Split('\n').First(a => a.StartsWith("  " + path + " ("));
			return float.Parse(line.Split('(')[1].Split(',')[0], CultureInfo.InvariantCulture);
		}

		static int Int(Device d, string key)
		{
			return (int)d.Static("UnityEngine.PlayerPrefs", "GetInt", key, -1);
		}

		[Fact]
		public void FirstVisitBreaksThreeMarkedItemsKeptOnTheNextVisit()
		{
			var d = Boot();
			var broken = Broken(Enter(d, "HallRoom"));
			Assert.Equal(3, broken.Count);
			Assert.All(broken, a => Assert.Equal(1, Int(d, a)));
			Func<Device, int> chances = x => new[] { "ElectricMeter", "DryerFeet", "Bell", "Locker", "Umbrella", "Quadrocopter" }.Sum(a => Int(x, a + "_ChanceOfBreakage"));
			var chance = chances(d);
			Assert.True(chance > 0);
			var again = new Device(d.Data);
			Assert.Equal(broken, Broken(Enter(again, "HallRoom")));
			Assert.Equal(chance, chances(again));
		}

		// The bedroom's Keyboard (room x 3.75) broken; the Phone at room x 7.5; the room's border is 6.56 either side.
		[Fact]
		public void SwipeMovesTheRoomWithinItsBordersAndIsNoTap()
		{
			var d = Boot("\"TUTOR_PHASE\": 2, \"BedRoom\": 1, \"Keyboard\": 1");
			Enter(d, "BedRoom");
			Assert.Contains("[scene] BedRoom", d.Run("wait 3\ndrag Keyboard 0 4\nwait 2\nscene"));
			d.Run("swipe -900\nwait 1");
			Assert.Equal(7.5f - 6.56f, X(d, "Room/Phone"), 1);
			d.Run("swipe 900\nwait 1");
			Assert.Equal(7.5f + 6.56f, X(d, "Room/Phone"), 1);
			Assert.Contains("[scene] GameScene", d.Run("swipe -900\nwait 1\ntap Keyboard\nwait 2\nscene"));
		}

		[Fact]
		public void PickerSideAndHomeButtonsLoadTheirScenes()
		{
			var d = Boot();
			Enter(d, "BedRoom");
			Assert.Contains("[scene] KitchenRoom", d.Run("tap LeftRoomButton\nwait 2\nscene"));
			Assert.Contains("[scene] BedRoom", d.Run("tap RightRoomButton\nwait 2\nscene"));
			Assert.Contains("PickerArea/Strip/BedRoom", d.Run("tap RoomsButton\nwait 1\nscene"));
			Assert.Contains("[scene] HallRoom", d.Run("swipe -400\nwait 1\ntap HallRoom\nwait 2\nscene"));
			Assert.Contains("[scene] HomeScene", d.Run("tap HomeButton\nwait 2\nscene"));
		}

		[Fact]
		public void BrokenItemLoadsItsRepairButOfflineWithAdsTheQuestionComesInstead()
		{
			var d = Boot();
			var item = Broken(Enter(d, "KitchenRoom"))[0];
			Assert.Contains("[dialog]", d.Run("net off\nwait 6\ntap " + item + "\nwait 2"));
			Assert.Contains("[scene] KitchenRoom", d.Run("answer no\nwait 1\nscene"));
			Assert.Contains("[scene] GameScene", d.Run("net on\nwait 6\ntap " + item + "\nwait 2\nscene"));
			Assert.EndsWith("_" + item, d.Static("Assets.Scripts.Com.GlobalConsts", "ItemForGameLevel").ToString());
		}

		// A locked broken item: 500 batteries unlock it (and pay); fewer ask the purchase (unpaid); the reward ad gives a play.
		[Theory]
		[InlineData(500, "UnlockButton", "[scene] GameScene", false, 0)]
		[InlineData(499, "UnlockButton", "not paid", true, 499)]
		[InlineData(499, "WatchAdButton", "[scene] GameScene", true, 499)]
		public void LockedItemOpensTheUnlockPopup(int batteries, string button, string result, bool locked, int left)
		{
			var d = Boot(Done + ", \"Quadrocopter\": 1, \"HallRoom\": 1", batteries);
			Enter(d, "HallRoom");
			Assert.Contains("PopupUnlockItem(Clone)", d.Run("tap Quadrocopter\nwait 1\nscene"));
			Assert.Contains(result, d.Run("tap " + button + "\nwait 3\nscene"));
			Assert.Equal(locked, Int(d, "Quadrocopter_Unlocked") != 0);
			Assert.Contains("_currentBatteryCount\":" + left + ",", d.Pref("AppCache/Battery.cfg"));
		}

		[Fact]
		public void InteractiveObjectsAnswerATapAndTheAchiverCounts()
		{
			var d = Boot();
			Enter(d, "BedRoom");
			Assert.Contains("[sound] interactive BedLamp", d.Run("tap BedLamp"));
			Assert.Equal(-1, Int(d, "Coin"));
			Assert.Contains("[sound] interactive PiggyBank", d.Run("tap PiggyBank"));
			Assert.Equal(1, Int(d, "Coin"));
			// a clip that replaced another is not restarted mid-play when the other's end comes
			d.Run("wait 0.5\ntap BedLamp\nwait 0.6");
			Assert.DoesNotContain("interactive BedLamp", d.Run("tap BedLamp"));
		}

		[Fact]
		public void BoltAndSpiderCountTheirAchievementsAndTheSpiderComesBackElsewhere()
		{
			var d = Boot();
			Enter(d, "CabinetRoom");
			Assert.Contains("[sound] bolt found", d.Run("tap Bolt\nwait 2\ntap AchiveWindow\nwait 1"));
			Assert.Equal(1, Int(d, "Bolt"));
			var x = X(d, "Room/SpiderPlace/Spider");
			Assert.Contains("[sound] spider tapped", d.Run("tap Spider\nwait 2\ntap AchiveWindow\nwait 1"));
			Assert.Equal(1, Int(d, "Spider"));
			Assert.Contains("[sound] spider comes down", d.Run("wait 5"));
			Assert.NotEqual(x, X(d, "Room/SpiderPlace/Spider"));
		}

		// Fresh device: the tutorial kitchen (its oven broken); the bedroom beside it has nothing broken.
		[Fact]
		public void HelperComesAfterASecondAndEvery30sWithTheVoiceForTheBrokenItemsAndHidesOnATouch()
		{
			var d = new Device();
			Assert.DoesNotContain("helper", d.Run("wait 6\ntap StartButton\nwait 1.2"));
			var shown = d.Run("wait 1");
			Assert.Contains("[sound] helper arrives", shown);
			Assert.Contains("let's repair", shown);
			Assert.Contains("[sound] helper leaves", d.Run("swipe 0"));
			Assert.DoesNotContain("helper arrives", d.Run("wait 25"));
			Assert.Contains("helper arrives", d.Run("wait 4"));
			Assert.Contains("all repaired", d.Run("tap RightRoomButton\nwait 3"));
		}

		// While locked the popup shows the repairs still needed; 1000 batteries unlock, fewer ask the purchase; 50+ repairs unlock,
		// also when the popup was closed before and opens again.
		[Theory]
		[InlineData(12, 1000, "tap UnlockButton\nwait 3", "helper arrives", false)]
		[InlineData(12, 999, "tap UnlockButton\nwait 3", "not paid", true)]
		[InlineData(51, 0, "wait 5", "helper arrives", false)]
		[InlineData(51, 0, "tap ClosePopup\nwait 1\ntap CloseRoomsButton\nwait 6", "helper arrives", false)]
		public void LockedLaboratory(int repaired, int batteries, string act, string result, bool locked)
		{
			var d = Boot(Done + ", \"REPAIRED_ITEMS_COUNT_0\": " + repaired, batteries);
			Assert.Contains("PopupUnlockLaboratory(Clone)", Enter(d, "LaboratoryRoom"));
			Assert.Equal(Math.Max(0, 50 - repaired), Int(d, "CachedRepairedCount"));
			Assert.Contains(result, d.Run(act));
			Assert.Equal(locked, Int(d, "STATE_ROOM_LaboratoryRoom") != 0);
		}
	}
}
