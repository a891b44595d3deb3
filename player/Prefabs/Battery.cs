/*
 * Registers builders for the battery prefabs, the popups camera and the store, sale and unlock
 * popups under their Resources paths, so Prefabs.Load builds each one on its first request. Every
 * popup starts from Popup, which makes the root with its PopupBaseWindow, the window sprite and
 * the close button. Button adds tappable children, while Price and RewardAdButton attach labels
 * and the ad type. OnPopupsLayer then moves the finished tree onto PopupsLayer.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Advertisment;
using Assets.Scripts.Com.Popups;
using Assets.Scripts.Com.Services.InApp;
using Battery.Views;
using UnityEngine;

namespace Player
{
	// The batteries' prefabs, PopupManager's camera and the popups of PopupDictionary with their buttons.
	public static partial class Prefabs
	{
		// Popups and their camera are on their own layer, seen only by the popups camera.
		public const int PopupsLayer = 8;

		static partial void AddBattery()
		{
			Builders["Battery/BatteryObj"] = BatteryObj;
			Builders["Battery/BatteryReceived"] = BatteryReceived;
			Builders["GUI/Popups/PopupsCamera"] = PopupsCamera;
			Builders["GUI/Popups/PopupStore"] = PopupStore;
			Builders["GUI/Popups/PopupSale"] = PopupSale;
			Builders["GUI/Popups/PopupUnlockItem"] = UnlockItemPopup;
			Builders["GUI/Popups/PopupUnlockLaboratory"] = UnlockLaboratoryPopup;
			foreach (var name in new[] { "screwdriverStar", "waterCompressor", "rivetGun", "airbrushYellow" })
			{
				// Each lambda captures its own copy of the name, so each path builds the picture
				// it is named after.
				var preview = name;
				// The four instrument previews are bare sprites whose names match their path
				// suffix.
				Builders["GUI/Popups/_PopupUnlockItemInstruments/" + preview] = () => { var go = B.Go(preview); B.Sprite(go); return go; };
			}
		}

		// A battery lying in a room: a tap picks it.
		static GameObject BatteryObj()
		{
			var go = B.Go("Battery");
			B.Sprite(go);
			B.Add<BatteryView>(go);
			B.Box(go, 1f, 1f);
			return go;
		}

		// The icons that fly to the counter when batteries are received (up to 10).
		static GameObject BatteryReceived()
		{
			var go = B.Go("BatteryReceived");
			var icons = new List<GameObject>();
			// Icon1 to Icon10 go into the list in creation order, and this list is the one handed
			// to _curElements.
			for (var i = 1; i <= 10; i++)
			{
				var icon = B.Go("Icon" + i, go);
				B.Sprite(icon);
				icons.Add(icon);
			}
			B.Add<BatteryRecievedAnimation>(go, "_curElements", icons);
			return go;
		}

		// PopupManager's camera, drawn over the scenes, with the backdrop that catches taps behind an open popup.
		static GameObject PopupsCamera()
		{
			var root = B.Go("PopupsCamera");
			var cam = root.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = 7.68f;
			cam.depth = 5;
			// 1 << 8 is 256, a mask that selects layer 8 alone.
			cam.cullingMask = 1 << PopupsLayer;
			// world z -60: behind the popup (-70), in front of every scene
			var dummy = B.Go("PopupDummy", root, 0f, 0f, 140f);
			var box = B.Box(dummy, 26f, 16f);
			// The backdrop's collider starts disabled. The PopupDummy holds it in _collider
			// alongside the backdrop sprite.
			box.enabled = false;
			B.Add<PopupDummy>(dummy, "_dummySprite", B.Sprite(dummy), "_collider", box);
			// This runs last because it only walks the children that exist when it is called.
			// Anything added to the popup afterwards would stay on the default layer.
			return OnPopupsLayer(root);
		}

		static GameObject PopupStore()
		{
			GameObject window;
			var root = Popup("PopupStore", out window);
			Price(B.Add<InAppBatteryPack1Button>(Button("BuyPack1", window, -4f, 1f)));
			Price(B.Add<InAppBatteryPack2Button>(Button("BuyPack2", window, 0f, 1f)));
			var removeAds = B.Add<InAppRemoveAdButton>(Button("RemoveAds", window, 4f, 1f));
			Price(removeAds);
			// Remove-ads gets a second text field, _buttonLabel, placed at y 0.5 above its price
			// label at y -0.4.
			B.Set(removeAds, "_buttonLabel", B.Text(B.Go("Label", removeAds.gameObject, 0f, 0.5f, -0.1f)));
			// adType 0 makes this the battery reward button.
			RewardAdButton(window, -2f, -2f, 0);
			B.Add<InAppRestoreButton>(Button("Restore", window, 2f, -2f));
			return OnPopupsLayer(root);
		}

		static GameObject PopupSale()
		{
			GameObject window;
			var root = Popup("PopupSale", out window);
			Price(B.Add<InAppBatteryPack1SaleButton>(Button("BuyPack1Sale", window, -2f, 0f)));
			Price(B.Add<InAppBatteryPack2SaleButton>(Button("BuyPack2Sale", window, 2f, 0f)));
			return OnPopupsLayer(root);
		}

		static GameObject UnlockItemPopup()
		{
			GameObject window;
			var root = Popup("PopupUnlockItem", out window);
			B.Add<PopupUnlockItem>(root, "_priceLabel", B.Text(B.Go("Price", window, 0f, -0.5f, -1f)),
				"_itemWp", B.Go("ItemPlace", window, 0f, 1.5f, -1f).transform);
			B.Add<PopupTryToUnlockItemButton>(Button("UnlockButton", window, -2f, -2f));
			// adType 1 makes this the reward button for the locked item's single play.
			RewardAdButton(window, 2f, -2f, 1);
			return OnPopupsLayer(root);
		}

		static GameObject UnlockLaboratoryPopup()
		{
			GameObject window;
			var root = Popup("PopupUnlockLaboratory", out window);
			var bar = B.Go("ProgressBar", window, 0f, 0.5f, -1f).AddComponent<tk2dUIProgressBar>();
			B.Add<PopupUnlockLaboratory>(root, "_progressBar", bar, "_progressText", B.Text(B.Go("Progress", window, 0f, -0.5f, -1f)),
				"_lockSprite", B.Sprite(B.Go("Lock", window, 0f, 2f, -1f)));
			B.Add<PopupTryToUnlockRoomButton>(Button("UnlockButton", window, 0f, -2f));
			return OnPopupsLayer(root);
		}

		// A popup's root (PopupBaseWindow) with its window and the close button.
		static GameObject Popup(string name, out GameObject window)
		{
			var root = B.Go(name);
			window = B.Go("Window", root);
			B.Sprite(window);
			B.Add<PopupBaseWindow>(root, "_window", window);
			B.Add<PopupCloseButton>(Button("ClosePopup", window, 5.5f, 3f));
			return root;
		}

		static GameObject Button(string name, GameObject parent, float x, float y)
		{
			// A local z of -1 puts every button in front of its window. The labels added under a
			// button sit a further 0.1 forward.
			var go = B.Go(name, parent, x, y, -1f);
			B.Sprite(go);
			B.Box(go, 1.6f, 1.2f);
			return go;
		}

		static void Price(MonoBehaviour button)
		{
			B.Set(button, "_priceLabel", B.Text(B.Go("Price", button.gameObject, 0f, -0.4f, -0.1f)));
		}

		// The reward-ad button: adType 0 gives batteries, 1 the one play of the locked item.
		static void RewardAdButton(GameObject window, float x, float y, int adType)
		{
			var go = Button("WatchAdButton", window, x, y);
			var ad = B.Add<AdvertismentWatchRewardAdButton>(go, "_buttonSprite", B.Sprite(go));
			// The field's current value is read only to learn its enum type. Enum.ToObject then
			// turns the int into that type, so 1 becomes the member whose value is 1.
			B.Set(ad, "_adType", Enum.ToObject(B.Get(ad, "_adType").GetType(), adType));
		}

		static GameObject OnPopupsLayer(GameObject go)
		{
			go.layer = PopupsLayer;
			foreach (Transform child in go.transform)
			{
				// The recursion goes depth-first, so grandchildren of any depth are moved to
				// PopupsLayer as well.
				OnPopupsLayer(child.gameObject);
			}
			return go;
		}
	}
}
