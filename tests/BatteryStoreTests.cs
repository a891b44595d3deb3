/*
 * Drives fresh or prepared devices through the home screen, the kitchen and the store, then reads
 * the battery count back from the JSON saved under the Battery.cfg pref. It also checks ad,
 * purchase and game-lock state through static members of the loaded game. Boot writes PlayerPrefs
 * ints into a new data folder's prefs.json before the device starts, so a test can begin as a
 * returning player. Energy and Count turn the saved JSON and the printed scene listings into
 * numbers for the assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// Batteries, the store and ads (issues 10 and 4), from the player's start. A fresh start plays the kitchen tutorial;
	// its left-room button leads to the living room, which a new player's data fills with 5 batteries.
	public class BatteryStoreTests
	{
		/// <summary>
		/// PlayerPrefs key whose string value holds the battery state as JSON; Energy reads it and
		/// the spawn test rewrites it.
		/// </summary>
		const string Key = "AppCache/Battery.cfg";
		/// <summary>
		/// Lets the logo and intro pass, then starts into the tutorial kitchen and waits for it to
		/// load.
		/// </summary>
		const string ToKitchen = "wait 6\ntap StartButton\nwait 3";

		// A device whose data folder already holds these PlayerPrefs ints (a returning player).
		static Device Boot(string ints, params string[] args)
		{
			// The ints text is spliced in raw, so it must be comma-separated JSON members such as
			// "FixikRank1": 4; an empty string gives an empty Int object.
			var dir = Directory.CreateTempSubdirectory("battery").FullName;
			File.WriteAllText(Path.Combine(dir, "prefs.json"), "{\"Int\": {" + ints + "}}");
			return new Device(dir, args);
		}

		static int Energy(Device d)
		{
			// The count is read from the saved JSON text, not from game objects; if the text has
			// no count, int.Parse gets an empty group value and throws.
			return int.Parse(Regex.Match(d.Pref(Key), "\"_currentBatteryCount\":(\\d+)").Groups[1].Value);
		}

		static int Count(string text, string part)
		{
			// Escaping makes the parentheses in names like Battery(Clone) match literally; matches
			// are counted without overlap, once per occurrence in the text.
			return Regex.Matches(text, Regex.Escape(part)).Count;
		}

		[Fact]
		public void NewPlayerHas30SavedBatteriesAndTheCounterOpensTheStore()
		{
			var d = new Device();
			// The first tap on the counter opens the store, and by then the new player's saved
			// count is 30.
			Assert.Contains("BuyPack1", d.Run("wait 3\ntap BatteryCounter\nwait 1\nscene"));
			Assert.Equal(30, Energy(d));
			// The ad reward is saved across the reboot: 30 + 10 on the first device, then + 10 on
			// the second, gives 50.
			d.Run("tap WatchAdButton\nwait 1");
			var again = new Device(d.Data);
			again.Run("wait 3\ntap BatteryCounter\nwait 1\ntap WatchAdButton\nwait 1");
			Assert.Equal(50, Energy(again));
		}

		[Fact]
		public void RoomBatteriesArePickedSavedAndRefilledAnHourAfterTheLastSpawn()
		{
			var d = new Device();
			var room = d.Run(ToKitchen + "\ntap LeftRoomButton\nwait 3\nscene");
			Assert.Equal(5, Count(room, "BatteryPoint/Battery(Clone)"));
			// the helper character may stand over the first one: a tap on it sends it away
			for (var i = 0; i < 3 && Energy(d) == 30; i++)
			{
				d.Run("tap Battery(Clone)\nwait 2");
			}
			// Picking one leaves 4 clones in the scene and 30 + 1 saved, and the living room's
			// entry (LevelType 1) is recorded with SpawnCount 4.
			Assert.Equal(4, Count(d.Run("scene"), "Battery(Clone)"));
			Assert.Equal(31, Energy(d));
			Assert.Contains("{\"LevelType\":1,\"SpawnCount\":4}", d.Pref(Key));

			// Sets the saved spawn to 61 minutes before now, in the sortable "s" format, with a
			// count of 0, so the next boot sees more than an hour since the last spawn.
			var hourAgo = Regex.Replace(d.Pref(Key).Replace("\"SpawnCount\":4", "\"SpawnCount\":0"), "\"SpawnTime\":\"[^\"]*\"",
				"\"SpawnTime\":\"" + DateTime.Now.AddMinutes(-61).ToString("s") + "\"");
			// Written through PlayerPrefs in this boot so that the next Device over the same data
			// folder reads it; after that start, exactly one level entry holds SpawnCount 5.
			d.Static("UnityEngine.PlayerPrefs", "SetString", Key, hourAgo);
			var again = new Device(d.Data);
			again.Run("wait 3");
			Assert.Equal(1, Count(again.Pref(Key), "\"SpawnCount\":5"));
		}

		// Also issue 4's: a purchase through InAppEventListiner.StartPurchase adds nothing while the store answers unpaid;
		// and 14's: a paid pack is credited once, however often the player came home before.
		[Fact]
		public void StoreAnswersUnpaidOfflineSaysSoAndOnlyATestsPaidAnswerAddsEnergyAndRemovesAds()
		{
			var d = new Device();
			d.Run("wait 3");
			d.Static("Assets.Scripts.Com.PopupManager", "ShowPopup", 3);  // Popup.Sale: its home button shows on Saturdays only
			var unpaid = d.Run("wait 1\ntap BuyPack1Sale\nwait 1\ntap ClosePopup\nwait 1");
			Assert.Contains("[store] purchase com.cytavan.fixikirepair.batteriespack1sale: not paid", unpaid);
			Assert.Equal(30, Energy(d));
			Assert.False((bool)d.Static("Assets.Scripts.Com.Services.InApp.InAppEventListiner", "_isShowedConnectionToAppStore"));
			// Offline, buying a pack shows the no-connection dialog and no store line; the net is
			// switched back on in the same run.
			var offline = d.Run("tap BatteryCounter\nwait 1\nnet off\ntap BuyPack2\nanswer yes\nnet on");
			Assert.Contains("[dialog] Attention | No internet connection", offline);
			Assert.DoesNotContain("[store]", offline);

			// each return home builds the store's listener again: only the first one may take purchases
			d.Run("tap ClosePopup\nwait 1" + string.Concat(Enumerable.Repeat("\ntap AchievementsButton\nwait 4\ntap HomeButton\nwait 4", 2)));
			d.Static("AndroidInAppPurchaseManager", "AnswerPaidForTest", true);
			var paid = d.Run("tap BatteryCounter\nwait 1\ntap BuyPack2\nwait 1\nanswer yes\nscene");
			Assert.Contains("batteriespack2: paid", paid);
			// 3030 = 30 + 3000 from pack 2, credited once; any second credit would raise the count
			// further.
			Assert.Equal(3030, Energy(d));
			// The paid pack also turns ads off: IsAdActive is false, and the store's RemoveAds
			// entry lists only its "Bought" label, with no positioned line for the RemoveAds
			// object itself.
			Assert.False((bool)d.Static("Assets.Scripts.Com.Services.InApp.InAppDictionary", "IsAdActive"));
			Assert.Contains("\"Bought\" on ~PopupManager/PopupStore(Clone)/Window/RemoveAds/Label", paid);
			Assert.DoesNotContain("Window/RemoveAds (", paid);
		}

		[Fact]
		public void InterstitialMutesAndLoadsTheRoomWhenItClosesUnlessAdsAreRemoved()
		{
			// FixikRank1 at 4 is what this test and the game tests set before expecting the
			// interstitial on the way back from a repair.
			var d = Boot("\"FixikRank1\": 4");
			d.Run(ToKitchen + "\ntap Oven\nwait 3\ntap BackButton");
			var shown = "";
			// Polls in 0.03-second steps, at most 30 times (about 0.9 seconds of game time), until
			// the ad is printed.
			for (var i = 0; i < 30 && !shown.Contains("[ad] show"); i++)
			{
				shown += d.Run("wait 0.03");
			}
			Assert.Contains("[ad] show", shown);
			// While the ad shows, the listener is muted and GameScene is still loaded; a second
			// later the kitchen is loaded and the close callback is null again.
			Assert.Equal(0f, (float)d.Static("UnityEngine.AudioListener", "volume"));
			Assert.Equal("GameScene", d.Static("UnityEngine.Application", "loadedLevelName"));
			Assert.Contains("[scene] KitchenRoom", d.Run("wait 1\nscene"));
			Assert.Null(d.Static("Assets.Scripts.Com.AdvertismentController", "OnFullScreenAdClosed"));

			// The same path with one more pref set: no ad line is printed and the kitchen loads
			// directly.
			var noAds = Boot("\"FixikRank1\": 4, \"Fjk34lfd\": 1");
			var back = noAds.Run(ToKitchen + "\ntap Oven\nwait 3\ntap BackButton\nwait 1\nscene");
			Assert.DoesNotContain("[ad]", back);
			Assert.Contains("[scene] KitchenRoom", back);
		}

		[Fact]
		public void RewardAdGivesTenBatteriesOrOnePlayOfALockedItem()
		{
			var d = new Device();
			// One reward ad from the store adds 10: 30 becomes 40.
			d.Run("wait 3\ntap BatteryCounter\nwait 1\ntap WatchAdButton\nwait 1");
			Assert.Equal(40, Energy(d));

			// This returning player has Quadrocopter_Unlocked at 1 and gets the unlock popup; the
			// ad opens the repair but leaves that pref at 1, so it grants one play and does not
			// unlock.
			var locked = Boot("\"APP_FIRST_START\": 1, \"Quadrocopter\": 1, \"Quadrocopter_Unlocked\": 1");
			var popup = locked.Run(ToKitchen + "\ntap RightRoomButton\nwait 3\ntap RightRoomButton\nwait 3\ntap Quadrocopter\nwait 1\nscene");
			Assert.Contains("PopupUnlockItem(Clone)/Window/WatchAdButton", popup);
			Assert.Contains("[scene] GameScene", locked.Run("tap WatchAdButton\nwait 3\nscene"));
			Assert.Equal(1, (int)locked.Static("UnityEngine.PlayerPrefs", "GetInt", "Quadrocopter_Unlocked", 0));
		}

		[Fact]
		public void BannerShowsWhereTheControllerPutsItOnceLoadedUnlessAdsAreRemoved()
		{
			// Booted with --offline; once the net is on, entering the living room prints the
			// banner at the top.
			var d = new Device(null, "--offline");
			Assert.Contains("[ad] banner top", d.Run(ToKitchen + "\nnet on\ntap LeftRoomButton\nwait 3"));
			var noAds = Boot("\"Fjk34lfd\": 1", "--offline");
			Assert.DoesNotContain("[ad] banner", noAds.Run(ToKitchen + "\nnet on\ntap LeftRoomButton\nwait 3"));
		}

		[Fact]
		public void MediationTestSuiteOpensOnAPressAfterATenSecondHold()
		{
			var d = new Device();
			// A 10.5-second hold only arms the suite; the next plain tap opens it.
			Assert.DoesNotContain("[ad] mediation test suite", d.Run("wait 3\ntap AdTestSuite\nhold AdTestSuite 10.5"));
			Assert.Contains("[ad] mediation test suite", d.Run("tap AdTestSuite"));
		}

		[Fact]
		public void GameLocksWhenTheNetIsOffAndAdsAreActive()
		{
			// The six-second wait with the net off comes before the tap; then the oven shows the
			// no-internet dialog, the kitchen stays loaded and IsGameUnlocked reads false.
			var d = new Device();
			var tap = d.Run(ToKitchen + "\nnet off\nwait 6\ntap Oven\nwait 1\nscene");
			Assert.False((bool)d.Static("Assets.Scripts.Com.GameLockController", "IsGameUnlocked"));
			Assert.Contains("[dialog] No internet", tap);
			Assert.Contains("[scene] KitchenRoom", tap);
		}
	}
}
