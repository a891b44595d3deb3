/*
 * Tells apart a first-ever launch from the first launch of a new version, using two PlayerPrefs
 * keys, and on either event unlocks the laboratory room and four items. OnAwake sets both flags,
 * and Start then acts on them.
 */
using UnityEngine;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Rooms;

namespace Assets.Scripts.Com
{
	public class AppVersionController : SingletonMonoBehaviour<AppVersionController>
	{
		private const string IsFirstStartPrefs = "APP_FIRST_START";
		private const string IsFirstStartVersionPrefs = "APP_VERSION_FIRST_START";

		[HideInInspector]public bool IsFirstStart;
		[HideInInspector]public bool IsFirstStartCurrentVersion;

		protected override void OnAwake(){
			CheckFirstStart();
		}

		void Start(){
			// The install branch wins, so a first launch never takes the upgrade branch as well,
			// although OnAppInstall does the same work anyway.
			if (IsFirstStart) {
				OnAppInstall();
			} else if (IsFirstStartCurrentVersion) {
				OnAppUpgrade();
			}
		}


		void CheckFirstStart(){
			
			// Check first start
			if (PlayerPrefs.GetInt(IsFirstStartPrefs, 0) == 0) {
				IsFirstStart = true;
				PlayerPrefs.SetInt(IsFirstStartPrefs, 1);
			} else {
				IsFirstStart = false;
			}

			// Check first start for this version
			string currentVersion = GetBundleVersion.BundleVersion;

			// With no stored version, the default equals the current version, so nothing is
			// flagged or written. Only a stored version that differs marks this version's first
			// start and saves the new one.
			if (PlayerPrefs.GetString(IsFirstStartVersionPrefs, currentVersion) != currentVersion) {
				IsFirstStartCurrentVersion = true;
				PlayerPrefs.SetString(IsFirstStartVersionPrefs, currentVersion);
			} else {
				IsFirstStartCurrentVersion = false;
			}

		}




		void OnAppInstall(){
			OnAppUpgrade();
		}

		void OnAppUpgrade(){

			RoomData roomData = RoomDataDictionary.GetRoomData (Enums.Level.LaboratoryRoom);
			roomData.IsLocked = false;

			RoomItem roomItem = RoomItems.FindItemViaEnum	(Enums.ItemType.H_Quadrocopter);
			roomItem.IsLocked = false;
			roomItem = RoomItems.FindItemViaEnum	(Enums.ItemType.Ba_PasteMachine);
			roomItem.IsLocked = false;
			roomItem = RoomItems.FindItemViaEnum	(Enums.ItemType.C_Cyberdog);
			roomItem.IsLocked = false;
			roomItem = RoomItems.FindItemViaEnum	(Enums.ItemType.La_Robohand);
			roomItem.IsLocked = false;

		}
	}
}
