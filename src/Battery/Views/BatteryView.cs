/*
 * Button on a placed battery. Pressing it lowers the current room's remaining count, credits one
 * battery with a flight animation toward the object tagged BatteryEndofPath, and then removes
 * itself. An editor context-menu command creates a tagged BatteryPoint at this object's position
 * under a BatterySpawnPoints parent; these are the points that BatteryOnLevelController later
 * fills.
 */
using Assets.Scripts.Com;
using Battery.Controllers;
using UnityEngine;

namespace Battery.Views {
    public class BatteryView : global::Assets.Scripts.Com.Button {
        protected override void ButtonAction() {
            base.ButtonAction();
            SingletonMonoBehaviour<BatteryController>.Instance.PickBattery();
            SingletonMonoBehaviour<BatteryController>.Instance.AddBattery(1, new Vector3( transform.position.x, transform.position.y, 0),"BatteryEndofPath");
            Destroy(gameObject);
        }

        private const string parentName = "BatterySpawnPoints";
        [ContextMenu("CreatePoint")]
        private void CreateTransformOnScene() {
            var parent = GameObject.Find(parentName);
            if (parent == null) {
                parent = new GameObject(parentName);
            }
            var point = new GameObject("BatteryPoint");
            point.transform.SetParent(parent.transform);
            point.transform.position = transform.position;
            point.transform.localRotation = transform.localRotation;
            point.tag = "BatteryPoint";
            point.AddComponent<DrawGizmo>();

        }
    }
}
