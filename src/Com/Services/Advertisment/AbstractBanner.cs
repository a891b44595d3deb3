/*
 * Base banner whose public Show and Hide forward to overridable hooks, with the base show
 * returning false. Subclasses see ads as active only while purchases allow ads and the tutorial
 * phase is 0.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Services.InApp;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment
{
  public class AbstractBanner
  {

    protected bool _isAdActive
    {
      get { return InAppDictionary.IsAdActive() && FixicsStartTutorial.CurrentPhase == 0; }
    }

    protected List<MeshRenderer> _bannerSubstrates;
    protected AdvertismentDictionary.BannerType _bannerType;

    public bool Show()
    {
      return ShowBanner();
    }

    public void Hide()
    {
      HideBanner();
    }

    protected virtual bool ShowBanner()
    {
      return false;
    }

    protected virtual void HideBanner()
    {
      
    }
  }
}
