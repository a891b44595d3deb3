/*
 * Places the current room's remaining batteries on randomly chosen spawn points when a room scene
 * starts. Awake keeps only one instance alive. Start reads the count from BatteryController's
 * data, caps it at the number of objects tagged BatteryPoint, and instantiates the battery prefab
 * as a child of each chosen point.
 */
using Assets.Scripts.Com;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Battery.Controllers
{
    public class BatteryOnLevelController : MonoBehaviour
    {
        private List<GameObject> _points;
        private const string PATH_BATTERY = "Battery/BatteryObj";

        void Awake()
        {
            var _currentScript = FindObjectOfType<BatteryOnLevelController>();
            if (_currentScript != this)
            {
                Destroy(gameObject);
            }
        }

        // Use this for initialization
        void Start()
        {
            _points = GameObject.FindGameObjectsWithTag("BatteryPoint").ToList();
            var countBattery = SingletonMonoBehaviour<BatteryController>.Instance.mData.GetBatteryCountOnLevel(Levels.GetCurrentLevel());
            if (_points.Count == 0 || countBattery == 0)
                return;
            // Example: 7 remaining batteries with 4 points places 4 batteries.
            if (countBattery > _points.Count)
            {
                countBattery = _points.Count;
            }
            for (; countBattery > 0; countBattery--)
            {
                CreateBattery(_points.RemoveRandomItem().transform);
            }
        }

        void CreateBattery(Transform point)
        {
            var batteryPrefab = Resources.Load<GameObject>(PATH_BATTERY);
            if (batteryPrefab == null)
                return;
            var inst = Instantiate(batteryPrefab, point.position, point.rotation) as GameObject;
            inst.transform.SetParent(point);
        }
    }
}
