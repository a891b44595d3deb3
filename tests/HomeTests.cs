/*
 * Checks the home screen on fresh devices by its printed lines and by PlayerPrefs and
 * AudioListener values read through the engine. It covers starting, the sound toggle, page
 * scrolling, the quit dialog, the rate and feedback links, the Saturday sale, achievements and the
 * back key on each page. Reboots over the same data folder show which settings persist.
 */
using System;
using Xunit;

namespace Tests
{
	// The home screen's jobs, each from the player's start on a fresh device; "wait 5" lets the logo pass and the intro finish.
	public class HomeTests
	{
		const string Home = "wait 5\n";

		static int PrefInt(Device d, string key)
		{
			return (int)d.Static("UnityEngine.PlayerPrefs", "GetInt", key, 0);
		}

		static float Volume(Device d)
		{
			return (float)d.Static("UnityEngine.AudioListener", "volume");
		}

		[Fact]
		public void StartButtonLoadsTheTutorialRoomWithTheDoors()
		{
			var d = new Device();
			Assert.Contains("[scene] KitchenRoom", d.Run(Home + "tap StartButton\nwait 1\nscene"));
			// The start button also leaves LoadWithDoors set.
			Assert.True((bool)d.Static("Assets.Scripts.Com.GlobalConsts", "LoadWithDoors"));
		}

		[Fact]
		public void SoundButtonTurnsSoundOffAndItStaysOffAfterARestart()
		{
			var d = new Device();
			d.Run(Home + "tap OptionsButton\ntap SoundButton");
			// One tap turns sound off: SOUND_STATE is saved as 1 and the volume is 0.
			Assert.Equal(1, PrefInt(d, "SOUND_STATE"));
			Assert.Equal(0f, Volume(d));
			var again = new Device(d.Data);
			// After a reboot, the saved state keeps the home music off and the volume at 0 until a
			// tap on SoundButton sets it back to 1.
			Assert.DoesNotContain("[sound] home music", again.Run(Home));
			Assert.Equal(0f, Volume(again));
			again.Run("tap SoundButton");
			Assert.Equal(1f, Volume(again));
		}

		[Fact]
		public void ScrollButtonsMoveBetweenPagesAndTheMainPageShowsRichMedia()
		{
			var d = new Device();
			Assert.Contains("[richmedia] show", d.Run(Home));
			// UpButton moves to the upper page, where rich media is not shown and the start button
			// is not listed.
			var top = d.Run("tap UpButton\nwait 2\nscene");
			Assert.Contains("DownButton", top);
			Assert.DoesNotContain("StartButton", top);
			Assert.DoesNotContain("[richmedia]", top);
			var main = d.Run("tap DownButton\nwait 2\nscene");
			Assert.Contains("[richmedia] show", main);
			Assert.Contains("StartButton", main);
			Assert.DoesNotContain("[exception]", string.Join("\n", d.Output));
		}

		[Fact]
		public void BackKeyOrCloseButtonAsksToQuitAndOnlyYesQuits()
		{
			var d = new Device();
			// The back key and CloseButton both open the quit dialog; only a yes answer prints the
			// quit.
			Assert.Contains("[dialog]", d.Run(Home + "back"));
			Assert.DoesNotContain("[quit]", d.Run("answer no\nwait 1"));
			Assert.Contains("[dialog]", d.Run("tap CloseButton"));
			Assert.Contains("[quit]", d.Run("answer yes"));
		}

		[Fact]
		public void RateOpensTheStoreOrSaysOfflineAndFeedbackSendsAMail()
		{
			var d = new Device();
			Assert.Contains("[url] http://rate.example/android/game_gp", d.Run(Home + "tap RateButton"));
			var offline = d.Run("net off\ntap RateButton");
			Assert.Contains("[dialog]", offline);
			Assert.DoesNotContain("[url]", offline);
			var mail = d.Run("tap FeedbackButton");
			Assert.Contains("[mail] to=support@feedback.example", mail);
			Assert.Contains("Stand-in Android device", mail);
		}

		[Fact]
		public void SaleButtonIsThereOnlyOnSaturdayAndOpensTheSalePopup()
		{
			var d = new Device();
			var scene = d.Run(Home + "scene");
			// Uses the local day: on other days the test only checks that the button is absent,
			// and on Saturday it taps the button.
			if (DateTime.Now.DayOfWeek != DayOfWeek.Saturday)
			{
				Assert.DoesNotContain("SaleButton", scene);
				return;
			}
			d.Run("tap SaleButton\nwait 1");
			Assert.True((bool)d.Static("Assets.Scripts.Com.PopupManager", "IsPopupOpened"));
		}

		[Fact]
		public void AchievementsButtonLoadsTheAchievementsScene()
		{
			var d = new Device();
			Assert.Contains("[scene] Achivements", d.Run(Home + "tap AchievementsButton\nwait 1\nscene"));
		}

		// The back key belongs to the page on show: on the "more apps" page it goes back up instead of asking to quit.
		[Fact]
		public void BackKeyOnAnotherPageGoesBackInsteadOfAskingToQuit()
		{
			var d = new Device();
			// On the upper page, back returns to the main page with no dialog; back again on the
			// main page asks to quit.
			var top = d.Run(Home + "tap UpButton\nwait 2\nback\nwait 2\nscene");
			Assert.DoesNotContain("[dialog]", top);
			Assert.Contains("StartButton", top);
			Assert.Contains("[dialog]", d.Run("back"));
		}

		// Coming back to the main page at any moment of the start button's pulse, it grows back and takes taps again.
		[Fact]
		public void StartButtonComesBackAfterEveryPageVisit()
		{
			var d = new Device();
			d.Run(Home);
			// Eight round trips, each of which must list StartButton again two seconds after
			// coming back down.
			for (var i = 0; i < 8; i++)
			{
				Assert.Contains("StartButton", d.Run("tap UpButton\nwait 1.3\ntap DownButton\nwait 2\nscene"));
			}
		}
	}
}
