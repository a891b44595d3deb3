using UnityEngine;

namespace Assets.Scripts.Com
{
	public class ApplicationInitialization : MonoBehaviour
	{
		// banner flags
		private const string BannerForcedActiveParamName = "BANNER_FORCED";
		private const string BannerActiveParamName = "BANNER_ACTIVE";

		[SerializeField]
		private int _targetFrameRate = 60;

		/// <summary>
		/// Frame rate, first-start check and device detection run in Awake, before any Start that
		/// may depend on them.
		/// </summary>
		private void Awake() {
			
			Application.targetFrameRate = _targetFrameRate;

			// check start application flag
			StatisticController.CheckFirstStart();

			// detect device type for shading sprites
			ScreenResolutionController.DetectDevice();
		}

		void Start() {
			//init statistic service
			StatisticEvents.InitStatistic();

			// hide pannel
			SA_Singleton<ImmersiveMode>.instance.EnableImmersiveMode();

			// Sign-in to Google Play is delayed half a second after Start.
			Invoke("ConnectGooglePlay",0.5f);
		}

		private void ConnectGooglePlay() {
			Debug.Log("GooglePlay Connection...");
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}
	}
}
