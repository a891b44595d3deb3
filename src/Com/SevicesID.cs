/*
 * Collects constant identifiers for outside services. These are a numeric push request service id,
 * plus string keys for the push request, Russian and English other-apps listings, Flurry and
 * AppsFlyer statistics, and push notification app, API and sender settings.
 */
namespace Assets.Scripts.Com
{
	public class SevicesID
	{
		public const int PushRequestServiceId = 218;
		public const string PushRequestKey = "PUSH_REQUEST_KEY";

        public const string AnotherAppsServiceIdRu = "ANOTHER_APPS_SERVICE_ID_RU";
        public const string AnotherAppsServiceIdEn = "ANOTHER_APPS_SERVICE_ID_EN";

        public const string StatisticFlurryId = "FLURRY_API_KEY";
        public const string StatisticAppsFlyerAppId = "APPSFLYER_APP_ID";
        public const string StatisticAppsFlyerKey = "APPSFLYER_DEV_KEY";

        public const string PushNotificationAppId = "PUSH_NOTIFICATION_APP_ID";
        public const string PushNotificationApiKey = "PUSH_NOTIFICATION_API_KEY";
        public const string PushNotificationSenderId = "PUSH_NOTIFICATION_SENDER_ID";
    }
}
