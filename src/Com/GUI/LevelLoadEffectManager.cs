/*
 * OnAwake renames this object, instantiates the load prefab from Resources as its child, and keeps
 * the first AbstractLevelLoadEffect found among the new object's children.
 */
using UnityEngine;

namespace Assets.Scripts.Com.GUI
{
	public class LevelLoadEffectManager : SingletonMonoBehaviour<LevelLoadEffectManager>
	{
		private const string InstanceName = "LoadLevelCamera";
		private const string InstancePrefabPath = "GUI/LoadLevelCameraPrefab";

		private AbstractLevelLoadEffect _loadLevelEffect;

		public void SetAnimatorState(bool state)
		{
			// True hides the load effect and false shows it.
			if (state) {
				_loadLevelEffect.HideLoadEffect ();
			}
			else {
				_loadLevelEffect.ShowLoadEffect();
			}
		}

		protected override void OnAwake() {
			name = InstanceName;
			var loadInstance = Instantiate (Resources.Load (InstancePrefabPath)) as GameObject;
			loadInstance.transform.parent = gameObject.transform;
			_loadLevelEffect = loadInstance.GetComponentInChildren<AbstractLevelLoadEffect>();
		}
	}
}
