/*
 * Scene side of one room item, bound to its data record by _itemType. RoomItemsManager calls Init
 * after it sets the broken states, and Init marks a broken item with the DrytsTyts prefab and
 * smoke. A tap plays the item animation; for a broken item it leads to the repair game level,
 * passing through lock checks, the unlock popup or a rewarded ad. Every instance listens to the ad
 * and unlock events and compares the item, so only the matching one loads the level.
 */
using System;
using System.Linq;
using Assets.Scripts.Com.PlatformController;
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class RoomItem_scene : InteractiveObject
    {
        #region PrivateFields

        private const string wpTag = "wp_DrytsTyts";

        [SerializeField]
        private Enums.ItemType _itemType;

        private RoomItemsManager _itemsController;
        private RoomItem _item;

        #endregion

        #region Methodes        
        
        protected override void OnEnable()
        {
            base.OnEnable();
            AdvertismentController.OnRewardAdSuccesses += RewardAdSuccesses;
            PopupUnlockItem.OnUnlockItem += UnlockItem;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            AdvertismentController.OnRewardAdSuccesses -= RewardAdSuccesses;
            PopupUnlockItem.OnUnlockItem -= UnlockItem;
        }


        public void Init()
        {
            _item = RoomItems.FindItemViaEnum(_itemType);
            _itemsController = FindObjectOfType<RoomItemsManager>();

            if (_item.Broken)
            {
                // This static counter is zeroed by StartManager before every Init call, tutorial
                // starts included.
                RoomItemsManager.CountBrokenItems++;
                var drytsTyts = Instantiate(_itemsController.DrytsTytsPrefab) as GameObject;
                // First throws if no child carries the tag, so every item that can break needs a
                // tagged waypoint child.
                var wp = GetComponentsInChildren<Transform>().First(a => a.tag == wpTag);
                drytsTyts.transform.parent = wp;
                // X and Y follow the waypoint, while the world Z is forced to 0.
                drytsTyts.transform.position = new Vector3(wp.position.x, wp.position.y, 0f);
                // Smoke is optional; items without a child named smoke skip this step.
                var smoke = transform.FindChild("smoke");                
                if (smoke != null)
                {
                    smoke.gameObject.SetActive(true);
                } 
            }
        }       

        public void Action()
        {
            ButtonAction();            
        }

        protected override void ButtonAction()
        {
            // Null until Init has run, so taps before Init do nothing.
            if (_item == null)
                return;

            if (_item.Broken == false)
            {
                StartAnim();     
                PlaySound();
            }
            else if (AbstractCameraSwype.IsLoadAvalibal)
            {
                // Reached only for a broken item while the camera swipe allows loading; otherwise
                // the tap does nothing.
                if (GameLockController.IsGameUnlocked)
                {
                    if (_item.IsLocked)
                    {
                        // The popup reads its item from this static field, and RewardAdSuccesses
                        // and UnlockItem compare against it later.
                        PopupUnlockItem.Item = _item;
                        PopupManager.ShowPopup(Popup.UnlockItem);
                    }
                    else
                    {
                        LoadGameLevel();
                    }
                }
                else
                {
                    GameLockController.ShowBuyOrWatchAdMessage();
                }
                    
                                  
            }  
        }

        private void LoadGameLevel()
        {
            // These static values carry the item to repair and the room to return to across the
            // level load.
            GlobalConsts.ItemForGameLevel = _itemType;
            GlobalConsts.LevelForBackFromGame = _itemsController.GetLevel();
            FindObjectOfType<LevelChanger>().StartLoadLevel(Enums.Level.Game, true, false);
        }


        private void RewardAdSuccesses(string adTag)
        {
            // All item instances receive this event, so checking both the tag and the item limits
            // the level load to the item whose popup was shown.
            if (adTag == "unlock_item" && PopupUnlockItem.Item == _item)
            {
                LoadGameLevel();
            }           
        }

        private void UnlockItem(RoomItem item)
        {
            if (item == _item)
            {
                LoadGameLevel();
            }           
        }

        #endregion         
    }
}
