/*
 * Routes the Android back button to this button's action while it is enabled, and unhooks it while
 * the store is open so a back press there does not load the room. The action loads
 * GlobalConsts.LevelForBackFromGame through the scene's LevelChanger.
 */
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class BackButton:Button
	{
		
		#region OVERRIDE

		protected override void OnEnable()
		{
			base.OnEnable();
			AndroidBackButton.onBackButtonClick += ButtonAction;
			CartoonController.openStore += OnOpenStore;
			CartoonController.closeStore += OnCloseStore;
		}


		protected override void OnDisable()
		{
			base.OnDisable();
			AndroidBackButton.onBackButtonClick -= ButtonAction;
			CartoonController.openStore -= OnOpenStore;
			CartoonController.closeStore -= OnCloseStore;
		}
		
		protected override void ButtonAction()
		{
			LoadRoom();
		}

		#endregion

		#region EVENTS
		
		private void OnOpenStore()
		{
			AndroidBackButton.onBackButtonClick -= ButtonAction;
		}

		private void OnCloseStore()
		{
			AndroidBackButton.onBackButtonClick += ButtonAction;
		}
		
		#endregion

		#region PUBLIC

		public static void LoadRoom()
		{
			// Static, so other code can return to the room without a BackButton instance. It
			// relies on a LevelChanger being present in the scene.
			FindObjectOfType<LevelChanger>().StartLoadLevel(GlobalConsts.LevelForBackFromGame, true, true);
		}
		
		#endregion
		
	}
}
