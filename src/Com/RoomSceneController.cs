/*
 * Starts a room scene. On Start it looks up the room's data by the level the items manager
 * reports. An unlocked room starts the three scene managers at once. A locked laboratory shows an
 * unlock popup instead. While the room stays locked, closing the unlock popup opens the room
 * chooser after a short delay, and closing the chooser brings the unlock popup back, so the two
 * alternate until the room is unlocked. The static members reach the controller whose Awake ran
 * last.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Rooms;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.InApp;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class RoomSceneController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. The static unlock methods read it, so they need a controller that has
        /// already awoken.
        /// </summary>
        private static RoomSceneController _instance;
        
        [SerializeField]
        private RoomItemsManager _roomItemsManager;
        [SerializeField]
        private RoomsCameraSwype _roomSwypeManager;
        [SerializeField]
        private RoomСharacterCamera _roomСharacterManager;

        /// <summary>
        /// Null when the dictionary has no entry for the level; Start then starts no manager and
        /// shows no popup.
        /// </summary>
        private RoomData _roomData;
 
        private void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Removes both handlers so a disabled controller is not called back by the static popup
        /// and chooser events. Removing a handler that was never added has no effect.
        /// </summary>
        private void OnDisable()
        {
            PopupManager.OnPopupHide -= PopupClose;
            ChooseRoomManager.OnChooseRoomClose -= ChooseRoomClose;
        }

        private void Start()
        {
            _roomData = RoomDataDictionary.GetRoomData(_roomItemsManager.GetLevel());
 
            if (_roomData != null)
            {
                if (!_roomData.IsLocked)
                {
                    InitRoom(true);
                }
                else
                {
                    ShowPopup();
                }    
            }            
        }

        /// <summary>
        /// isStartScene is true only when called from Start, and false when the room opens after
        /// the unlock flow. All three managers get the same flag, in this order.
        /// </summary>
        private void InitRoom(bool isStartScene)
        {
            _roomItemsManager.StartManager(isStartScene);
            _roomSwypeManager.StartManager(isStartScene);
            _roomСharacterManager.StartManager(isStartScene);
        } 

        /// <summary>
        /// Only the laboratory has an unlock popup; any other locked room gets neither a popup nor
        /// started managers.
        /// </summary>
        private void ShowPopup()
        {
            switch (_roomData.Room)
            {
               case Enums.Level.LaboratoryRoom:
                    ShowLaboratoryUnlockPopup();
                    break;
                default:
                    break;
            }
        }

        private void ShowLaboratoryUnlockPopup()
        {
            // Subscribes before showing, so the hide event for this popup is caught.
            PopupManager.OnPopupHide += PopupClose;
            PopupManager.ShowPopup(Popup.UnlockLaboratory);
        }

        /// <summary>
        /// Unsubscribes first so later popups don't re-enter this flow. If the room is still
        /// locked, the chooser opens 0.2 s later through Invoke, which looks the method up by name,
        /// so ShowMenuChoose must keep that name.
        /// </summary>
        private void PopupClose(Popup popupType)
        {
            PopupManager.OnPopupHide -= PopupClose;
            if (_roomData.IsLocked)
            {
                Invoke("ShowMenuChoose",0.2f);
            }
            else
            {
                InitRoom(false);            
            }      
        }

        private void ShowMenuChoose()
        {
            ChooseRoomManager.OnChooseRoomClose += ChooseRoomClose;
            ChooseRoomManager.Instance.ShowWindow();
        }

        /// <summary>
        /// Same pattern as PopupClose: a still-locked room goes back to the unlock popup after 0.2
        /// s, and an unlocked one starts the managers with isStartScene false.
        /// </summary>
        private void ChooseRoomClose()
        {
            ChooseRoomManager.OnChooseRoomClose -= ChooseRoomClose;
            if (_roomData.IsLocked)
            {
                Invoke("ShowLaboratoryUnlockPopup", 0.2f);
            }
            else
            {
                InitRoom(false);
            }      
        }

        /// <summary>
        /// Stores the unlocked state through RoomData before hiding the popup. A still-subscribed
        /// PopupClose therefore reads IsLocked as false and starts the managers.
        /// </summary>
        public static void UnlockCurrentRoom()
        {
            _instance._roomData.IsLocked = false;
            PopupManager.HidePopup();
        } 

        /// <summary>
        /// Pays in battery energy when the balance covers the price. For example, 1200 batteries
        /// against the laboratory's price of 1000 passes -1000 to AddEnergy and unlocks the room.
        /// Otherwise it starts the store flow, and only a successful connection check goes on to
        /// the purchase.
        /// </summary>
        public static void TryToUnlockCurrentRoom()
        {
            if (Battery.Controllers.BatteryController.Instance.mData.CurrentBatteryCount >=
                _instance._roomData.PriceToUnlock)
            {
                Battery.Controllers.BatteryController.Instance.mData.AddEnergy(-_instance._roomData.PriceToUnlock);
                UnlockCurrentRoom();
            }
            else
            {
                InAppEventListiner.ShowConnectionToAppStore();
                InternetConnection.CheckConnection(InternetSuccesses, null,
                    InternetConnection.ConnectionLostMessage.buy);
            }
        }
        /// <summary>
        /// Success callback of the connection check: it logs a TapBuy statistic for the first
        /// battery pack, then starts buying it.
        /// </summary>
        private static void InternetSuccesses()
        {
            StatisticEvents.LogEventWithParam(StatisticEvents.StatisticEvent.InAppPurchases,new Dictionary<string, string>{{StatisticEvents.GetStatisticParamKey(StatisticEvents.StatisticEventParams.InAppPurchaseBatteryPack1),"TapBuy"}});
            InAppEventListiner.StartPurchase(InAppDictionary.InApp.bateriesPack1);
        }
    }
}
