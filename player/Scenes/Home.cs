using System.Collections.Generic;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Advertisment;
using Assets.Scripts.Com.HomeScene;
using Assets.Scripts.Com.PlatformController;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.AnotherApps;
using Assets.Scripts.Com.Services.Feedback;
using Assets.Scripts.Com.Services.InApp;
using Assets.Scripts.Com.Services.Voting;
using Assets.Scripts.Com.Sound;
using Battery.Views;
using UnityEngine;

namespace Player
{
	// The home screen: four pages one above the other (0 top, 1 main, 2 "more apps", 3 spare) that the scroll buttons move
	// between, the intro animation, the moving background, the battery counter, the ads test-suite trigger, and the managers
	// the game keeps from here on (back key, in-app listener, ads, game lock, the other-apps request).
	public static partial class Scenes
	{
		static partial void RegisterHome()
		{
			EngineHost.RegisterScene("HomeScene", Home);
		}

		static void Home()
		{
			MainCamera(7.68f);
			B.Add<AndroidBackButton>(B.Go("AndroidBackButton"));
			var inApp = B.Go("InAppEventListiner");
			var connecting = B.Go("ConnectionToAppStore", inApp);
			connecting.SetActive(false);
			B.Add<InAppEventListiner>(inApp, "_connectionToAppStore", connecting);
			B.Add<AdvertismentController>(B.Go("AdvertismentController"));
			B.Add<GameLockController>(B.Go("GameLockController"));
			B.Add<CacheManager>(B.Go("CacheManager"));
			B.Add<AnotherAppsRequest>(B.Go("AnotherAppsRequest"));
			B.Add<SceneSoundManager>(B.Go("SceneSoundManager"), "_sounds", new List<SceneSound>
			{
				new SceneSound { Name = "HomeMusic", PlayOnAwake = true, Loop = true, Clips = { new AudioClip("home music", 60f) } },
			});

			var back = B.Go("Background", (Transform)null, 0f, 0f, 20f);
			var layers = new List<HomeSceneBackAnimLayer>();
			for (var i = 0; i < 2; i++)
			{
				var layer = B.Go("Layer" + i, back, 0f, 0f, i);
				for (var j = 0; j < 3; j++)
				{
					B.Sprite(B.Go("Picture" + j, layer, -8f + 8f * j, 0f)).SetSprite(1);
				}
				layers.Add(B.Add<HomeSceneBackAnimLayer>(layer));
			}
			B.Add<HomeSceneBackAnimController>(back, "_layers", layers);

			var counter = Tappable<BatterySceneCountView>("BatteryCounter", null, 7.5f, 6f, 2f);
			B.Set(counter, "_label", B.Text(B.Go("Label", counter.gameObject, 0f, 0f, -0.1f)));
			B.Go("BatteryIcon", counter.gameObject, -1f, 0f).tag = GlobalConsts.BATTERY_END_POINT_TAG;
			var suite = B.Go("AdTestSuite", (Transform)null, 11.5f, -7f);
			suite.AddComponent<tk2dUIItem>();
			B.Box(suite, 1f, 1f);
			B.Add<AdvertismentShowMediationTestSuite>(suite);

			// The pages; the manager's Awake stacks them 15.36 apart with page 1 at the centre.
			var screens = B.Go("Screens");
			var pages = new GameObject[4];
			for (var i = 0; i < 4; i++)
			{
				pages[i] = B.Go(new[] { "TopPage", "MainPage", "AppsPage", "LastPage" }[i], screens);
			}

			// Main page. The intro brings the title, start button, characters and their tools in; the other buttons grow in.
			var main = pages[1];
			var title = B.Go("Title", B.Go("TitleSlot", main, 0f, 4.5f), 0f, 10f);
			B.Sprite(title);
			var logo = B.Go("MakerLogo", main, 0f, -6.5f);
			var start = Tappable<HomeSceneButtonStart>("StartButton", B.Go("StartSlot", main, 0f, -1.5f), 0f, -10f, 3f);
			Hidden(start);
			var achievements = Tappable<LevelChanger_button>("AchievementsButton", main, 7.5f, -5.5f, 2f, "_fromSide", Enums.FromSide.rigth);
			var sound = Tappable<OptionsSoundButton>("SoundButton", main, -10.5f, 3.5f, 2f);
			sound.gameObject.AddComponent<Animator>();
			B.Set(sound, "_sprite", B.Sprite(sound.gameObject));
			var moreApps = Tappable<HomeSceneAnotherAppScreenShow>("MoreAppsButton", main, 10.5f, -2f, 2f);
			var moreAppsIcon = B.Go("Icon", moreApps.gameObject, 0f, 0f, -0.1f).AddComponent<SpriteRenderer>();
			var added = new List<GameObject>
			{
				Tappable<OptionsButton>("OptionsButton", main, -10.5f, 6f, 2f, "_soundButton", sound).gameObject,
				Tappable<CloseAppButton>("CloseButton", main, 10.5f, 6f, 2f, "_isEscapeButton", true).gameObject,
				Tappable<VotingButton>("RateButton", main, -10.5f, -6f, 2f).gameObject,
				Tappable<FeedbackButton>("FeedbackButton", main, -7.5f, -6f, 2f).gameObject,
				Tappable<PopupSaleOpenButoon>("SaleButton", main, -10.5f, 0f, 2f, "_popupType", Popup.Sale).gameObject,
				Tappable<HomeSceneScreensScrollToUpButton>("UpButton", main, 0f, 6.3f, 2f).gameObject,
				moreApps.gameObject,
			};
			added.ForEach(Hidden);
			var fixies = new List<GameObject>();
			var tools = new List<GameObject>();
			for (var i = 0; i < 3; i++)
			{
				var fixie = B.Go("Fixie" + i, B.Go("FixieSlot" + i, main, -6f + 6f * i, 1.5f), 0f, -12f);
				B.Sprite(fixie);
				fixies.Add(fixie);
				var tool = B.Go("Tool" + i, fixie, 1f, 0f, -0.1f);
				B.Sprite(tool);
				tool.transform.localScale = Vector3.zero;
				tools.Add(tool);
			}
			B.Add<HomeSceneAnims>(B.Go("HomeSceneAnims"), "_label", title, "_playButton", start.gameObject, "_addButtons", added,
				"_fixies", fixies, "_fixiesInstruments", tools, "_achiveButton", achievements.gameObject);
			B.Add<HomeScenePlatformController>(B.Go("HomeScenePlatformController"), "_mainLogo", title.transform.parent, "_logo", logo.transform);
			B.Add<LevelChanger>(B.Go("LevelChanger"), "_buttons", new List<LevelChanger_buttonData>
			{
				new LevelChanger_buttonData { ButtonScript = achievements, LoadLevel = Enums.Level.Achivements },
			});

			// The pages above and below: each has a scroll button back to the main page (also the back key while it shows).
			var down = Tappable<HomeSceneScreensScrollToDownButton>("DownButton", pages[0], 0f, -5.5f, 2f, "_isEscapeButton", true);
			var up = Tappable<HomeSceneScreensScrollToUpButton>("AppsUpButton", pages[2], 0f, 5.5f, 2f, "_isEscapeButton", true);
			Hidden(down.gameObject);
			Hidden(up.gameObject);

			// "More apps": one button per cached app on pages of five that swipes move, and a dot per page.
			var apps = B.Go("AnotherApps", pages[2]);
			var scroll = B.Go("Scroll", apps);
			B.Add<AnotherAppsManager>(apps, "_button", moreApps, "_buttonSprite", moreAppsIcon, "_buttonObg", moreApps,
				"_anotherAppButtonsParent", B.Go("Apps", scroll).transform, "_scrollableTransform", scroll.transform,
				"_anotherAppButtonPrefab", Resources.Load("AnotherApps/AnotherAppButton"),
				"_anotherAppPagesParent", B.Go("Dots", apps, 0f, -5f).transform,
				"_anotherAppPagesPrefab", Resources.Load("AnotherApps/AnotherAppPage"), "_pageOffset", 25f);

			B.Add<HomeSceneScreensManager>(screens, "_screens", new List<HomeSceneScreen>
			{
				new HomeSceneScreen { ScreenTransform = pages[0].transform, ScreenButtons = new List<GameObject> { down.gameObject }, ScreenId = 0 },
				new HomeSceneScreen { ScreenTransform = main.transform, ScreenId = 1, ScreenButtons = new List<GameObject>(added)
					{ start.gameObject, achievements.gameObject, sound.gameObject } },
				new HomeSceneScreen { ScreenTransform = pages[2].transform, ScreenButtons = new List<GameObject> { up.gameObject }, ScreenId = 2 },
				new HomeSceneScreen { ScreenTransform = pages[3].transform, ScreenButtons = new List<GameObject>(), ScreenId = 3 },
			});
		}

		// A tappable placeholder button of the given type.
		static T Tappable<T>(string name, GameObject parent, float x, float y, float size, params object[] fields) where T : Component
		{
			var go = B.Go(name, parent, x, y);
			B.Sprite(go);
			B.Box(go, size, size);
			return B.Add<T>(go, fields);
		}

		// Not shown yet: no size and no input, until an animation grows it in.
		static void Hidden(Component c)
		{
			Hidden(c.gameObject);
		}

		static void Hidden(GameObject go)
		{
			go.transform.localScale = Vector3.zero;
			go.GetComponent<Collider>().enabled = false;
		}
	}
}
