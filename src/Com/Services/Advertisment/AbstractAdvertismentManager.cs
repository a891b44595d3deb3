/*
 * Base for ad managers: Initialization passes the configured banner substrates to the overridable
 * Init only when ads are active, and the base Init does nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Services.InApp;
using Heyzap;

namespace Assets.Scripts.Com.Services.Advertisment
{
  public class AbstractAdvertismentManager
  {
    protected void Initialization(List<AdvertismentBannerSubstrates> substrates)
    {
	    if (InAppDictionary.IsAdActive())
	    {
	      Init(substrates);		    
	    }
    }

    /// <summary>
    /// Делается после ответа интернет-соединения
    /// </summary>
    protected virtual void Init(List<AdvertismentBannerSubstrates> substrates)
    {
      
    }
  }
}
