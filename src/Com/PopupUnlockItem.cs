/*
 * Drives the item unlock popup through shared static state. Item must be set before the popup's
 * Start, which looks up the item's price and preview prefab in a fixed table, places the preview
 * and shows the price. TryToUnlockItem spends batteries when there are enough and otherwise starts
 * the store flow: a connection check, then a stats event and a battery pack purchase. UnlockItem
 * clears the item's lock and raises OnUnlockItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battery.Controllers;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.InApp;
using UnityEngine;

namespace Assets.Scripts.Com
{
    /// <summary>
    /// Попап разблокировки предмета
    /// </summary>
    public class PopupUnlockItem : MonoBehaviour
    {
        #region Public Variables

        /// <summary>
        /// Must be assigned before the popup starts; Start, TryToUnlockItem and UnlockItem all read
        /// it.
        /// </summary>
        public static RoomItem Item;
        [SerializeField] private tk2dTextMesh _priceLabel;
        [SerializeField] private Transform _itemWp;

        #endregion

        #region Private Variables

        /// <summary>
        /// Only these four item types have a price and a preview prefab; any other type leaves
        /// _itemData null.
        /// </summary>
        static List<UnlockItemData> _itemsData = new List<UnlockItemData>()
        {
            new UnlockItemData(Enums.ItemType.H_Quadrocopter, 500, "GUI/Popups/_PopupUnlockItemInstruments/screwdriverStar"),
            new UnlockItemData(Enums.ItemType.Ba_PasteMachine, 500, "GUI/Popups/_PopupUnlockItemInstruments/waterCompressor"),
            new UnlockItemData(Enums.ItemType.C_Cyberdog, 500, "GUI/Popups/_PopupUnlockItemInstruments/rivetGun"),
            new UnlockItemData(Enums.ItemType.La_Robohand, 500, "GUI/Popups/_PopupUnlockItemInstruments/airbrushYellow")
        };

        /// <summary>
        /// Set by Start and read by the static TryToUnlockItem, so it describes the most recently
        /// started popup.
        /// </summary>
        private static UnlockItemData _itemData;

        public static event Action<RoomItem> OnUnlockItem; 
        
        #endregion



        void Start()
        {
            _itemData = GetItemData(Item.Item);

            if (_itemData != null)
            {
                GameObject obj = Instantiate(Resources.Load(_itemData.ResourcesPath)) as GameObject;
                // Setting the parent keeps the world position, so local position and scale are
                // reset next to put the preview exactly on _itemWp at its own size.
                obj.transform.parent = _itemWp;

                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                _priceLabel.text = _itemData.Price.ToString();
            }
        }

        private UnlockItemData GetItemData(Enums.ItemType item)
        {
            return _itemsData.FirstOrDefault(a => a.Item == item);
        }

        /// <summary>
        /// Попытаться разблокировать предмет 
        /// </summary>
        public static void TryToUnlockItem()
        {
            // E.g. 600 batteries against a price of 500: 500 is deducted, 100 remain and the item
            // unlocks. With 499 the purchase path runs instead.
            if (BatteryController.Instance.mData.CurrentBatteryCount >= _itemData.Price)
            {
                BatteryController.Instance.mData.AddEnergy(-_itemData.Price);
                UnlockItem();
            }
            else
            {
                InAppEventListiner.ShowConnectionToAppStore();
                // The purchase only starts if the check calls InternetSuccesses; null is passed
                // for the other callback.
                InternetConnection.CheckConnection(InternetSuccesses, null, InternetConnection.ConnectionLostMessage.buy);
            }
        }

        /// <summary>
        /// Разблокировать предмет
        /// </summary>
        public static void UnlockItem()
        {
            // Listeners receive the item after its lock flag is already cleared.
            // PopupUnlockItemButton also calls this directly.
            Item.IsLocked = false;
            if (OnUnlockItem != null)
                OnUnlockItem(Item);
        }

        private static void InternetSuccesses()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.InAppPurchases,
                new Dictionary<string, string>()
                {
                    {
                        StatisticEvents.GetStatisticParamKey(StatisticEvents.StatisticEventParams.InAppPurchaseBatteryPack1),
                        "TapBuy"}
                });

            // The tap is logged before the first battery pack purchase starts.
            InAppEventListiner.StartPurchase(InAppDictionary.InApp.bateriesPack1);
        }
    } 
}
