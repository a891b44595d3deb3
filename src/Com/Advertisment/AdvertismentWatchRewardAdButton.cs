/*
 * Reward-ad button that checks ad availability half a second after start and then every 5 seconds.
 * When an incentivized ad is ready it enables its collider and the enabled sprite, otherwise it
 * disables both. A press shows the reward ad under the tag chosen by its ad type.
 */
using Assets.Scripts.Com.Services.Statistic;
using tk2dRuntime.TileMap;
using UnityEngine;

namespace Assets.Scripts.Com.Advertisment
{
  public class AdvertismentWatchRewardAdButton : Button
  {
    [SerializeField] private tk2dBaseSprite _buttonSprite;
    [SerializeField] private AdType _adType;
    [SerializeField] private int _enableButtonSpriteId = 2;
    [SerializeField] private int _disableButtonSpriteId = 3;

    private enum AdType
    {
      batteries,
      unlockItem
    }

    private void Start()
    {
      InvokeRepeating("CheckRewardAd", 0.5f, 5f);
    }

    private void CheckRewardAd()
    {
      if (AdvertismentController.IsRewardAdAvailable())
      {
        collider.enabled = true;
        _buttonSprite.SetSprite(_enableButtonSpriteId);
      }
      else
      {
        collider.enabled = false;
        _buttonSprite.SetSprite(_disableButtonSpriteId);
      }
     }

    protected override void ButtonAction()
    {
      switch (_adType)
      {
        // The batteries type shows the ad under the tips tag.
        case AdType.batteries:
          AdvertismentController.ShowRewardAd(AdvertismentController.RewardAdTagTips);
          break;
        case AdType.unlockItem:
          AdvertismentController.ShowRewardAd(AdvertismentController.RewardAdUnlockItem);
          break;
      }
    }
  }
}
