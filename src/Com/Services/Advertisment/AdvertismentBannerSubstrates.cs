/*
 * Serializable pair linking a banner type to the mesh renderers used as its substrates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Advertisment
{
  [System.Serializable]
  public class AdvertismentBannerSubstrates
  {
    public AdvertismentDictionary.BannerType Banner;

    public List<MeshRenderer> Substrates;
  }
}
