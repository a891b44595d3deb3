/*
 * Maps banner types to names for lookups: bottom, top and richMedia get their names, while none,
 * inApp, adColony and any other value return an empty string.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Com.Services.Advertisment
{
  public class AdvertismentDictionary
  {
    public enum BannerType
    {
      none,
      bottom,
      /// <summary>
      /// Explicit values: top is 5 and richMedia 2, so inApp is 3 and adColony 4.
      /// </summary>
      top = 5,
      richMedia = 2,
      inApp,
      adColony
    }

    private static Dictionary<BannerType, string> _bannersDictionary = new Dictionary<BannerType, string>()
    {
      {BannerType.bottom, "bottom"},
      {BannerType.top, "top"},
      {BannerType.richMedia, "richMedia"}
    };

    public static string GetBannerName(BannerType banner)
    {
      string bannerType;
      if (_bannersDictionary.TryGetValue(banner, out bannerType))
      {
        return bannerType;
      }
      return string.Empty;
    }
  }
}
