/*
 * Runs a single persistent request that, once a subclass has confirmed the connection, downloads a
 * JSON list of apps, caches it and each app's icon, then raises requestEnd. Start calls
 * StartRequest, whose static started flag lets only one request run at a time. CheckInternet is
 * the subclass hook, which leads to InternetSuccessful (download) or InternetFaild (end). A
 * PlayerPrefs flag records across launches that a cache was saved, while _isRecived covers only
 * the current session.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Linq;

namespace Assets.Scripts.Com.Services.AnotherApps
{
    public abstract class AbstractAnotherAppsRequest : MonoBehaviour
    {
        /// <summary>
        /// Raised on success and on failure alike, so listeners must call GetIsRecived to learn the
        /// outcome.
        /// </summary>
        public static event Action requestEnd;
        public const string PrefsNameCacheExist = "CASHE_EXIST";

        public const int CacheExist = 1;

        public const int CacheNotExist = 0;

        /// <summary>
        /// Set only after a complete successful download in this session and never cleared.
        /// </summary>
        private static bool _isRecived = false;

        /// <summary>
        /// Cleared in RequestEnd, so StartRequest can begin a new request after the previous one
        /// ends.
        /// </summary>
        private static bool _isRequestStarted = false;

        protected AbstractAnotherAppsRequest()
        {
        }

        private static AbstractAnotherAppsRequest _instance = null;

        public static bool IsCacheExist
        {
            get
            {
                // PlayerPrefs has no bool, so 1/0 ints are stored; a missing key reads as
                // CacheNotExist, giving false.
                return CacheExist == PlayerPrefs.GetInt(PrefsNameCacheExist, CacheNotExist);
            }
            set
            {
                PlayerPrefs.SetInt(PrefsNameCacheExist, value ? CacheExist : CacheNotExist);
            }
        }

        void Awake()
        {
            // The first instance wins; any later one destroys its whole GameObject and returns
            // before DontDestroyOnLoad.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }
            else
            {
                _instance = this;
            }

            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            StartRequest();
        }

        /// <summary>
        /// Static so other code can retry, but it depends on _instance having been set by Awake.
        /// </summary>
        public static void StartRequest()
        {
            if (_isRequestStarted == false)
            {
                _isRequestStarted = true;
                _instance.CheckInternet();
            }
        }

        protected virtual string GetServiceId()
        {
            return string.Empty;
        }

        /// <summary>
        /// The base version skips the check and ends at once without downloading; overrides must
        /// lead to InternetSuccessful or InternetFaild.
        /// </summary>
        protected virtual void CheckInternet()
        {
            RequestEnd();
        }

        protected void InternetSuccessful()
        {
            StartCoroutine(AnotherAppsRequest());
        }

        protected void InternetFaild()
        {
            RequestEnd();
        }

        IEnumerator AnotherAppsRequest()
        {
            WWW www = new WWW(string.Format("https://appapi.example/advertising/list?service_id={0}&width=1024&heigth=768", GetServiceId()));

            yield return www;
            if (www.error == null)
            {

                var appsResponce = new AnotherApps();
                // Bad JSON ends the request without touching the cache or either flag.
                try
                {
                    appsResponce.Apps = JsonMapper.ToObject<AnotherApp[]>(www.text);
                }
                catch (Exception)
                {
                    RequestEnd();
                    yield break;
                }
                // The list is saved before the icons, so the cached list exists even if icon
                // downloads fail.
                AnotherAppSerializator.SaveAppsToCache(appsResponce);

                // Icons download one after another; a failed icon is skipped and the loop
                // continues.
                foreach (var item in appsResponce.Apps.ToList())
                {
                    WWW appIconWWW = new WWW(item.image);
                    yield return appIconWWW;

                    if (appIconWWW.error == null)
                    {
                        AnotherAppSerializator.SaveAppIcon(item, appIconWWW);
                    }
                }

                // Both flags are set even when some icons failed to download.
                _isRecived = true;
                IsCacheExist = true;
                RequestEnd();
            }
            else
            {
                RequestEnd();
            }
        }

        private void RequestEnd()
        {
            _isRequestStarted = false;
            if (requestEnd != null)
            {
                requestEnd();
            }
        }

        public static bool GetIsRequestStarted()
        {
            return _isRequestStarted;
        }

        public static bool GetIsRecived()
        {
            return _isRecived;
        }
    }
}
