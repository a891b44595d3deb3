/*
 * Configures the CytaVan SDK at startup and always starts its push session. The rich-media session
 * starts only if this is not the first launch or the start tutorial is complete, which depends on
 * AppVersionController having set IsFirstStart during its OnAwake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Assets.Scripts.Com;

namespace Assets.Scripts.Com.Services.CytaVan
{
    public class PubPushService : SingletonMonoBehaviour<PubPushService>
    {
        void Start()
        {
            StartSdk();
        }

		void StartSdk(){
			//create Cytavan SDK 
			CytaVanSdkBinding.Instance.CytaVanSdkConfigure (0, "YOUR_APP_KEY");

			if (!AppVersionController.Instance.IsFirstStart || FixicsStartTutorial.IsComplete) {
				CytaVanSdkBinding.Instance.AMRichMediaStartSession (0, "YOUR_APP_KEY");
			} 
			
			//start Push service 
			CytaVanSdkBinding.Instance.AMPushServiceStartSession (0, "YOUR_APP_KEY", "YOUR_PUSH_SENDER_ID");
		}
    }

}
