/*
 * Keeps a single persistent request component that fetches banners from a JSON-RPC server, filters
 * them and hands them out one at a time. After the subclass connection check succeeds, a signed
 * POST is sent. In the reply, empty arrays become empty objects before LitJson maps it. Banners
 * that pass the activity, date, shown and transition checks and have both language media are kept.
 * A non-empty list raises richMediaComplite for subscribed banners, and GetNextBanner rotates
 * through the list by a stored index. The IS_TRANSITION preference decides whether resuming from
 * pause starts a new request.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Assets.Scripts.Com.Services.RichMedia {
    public abstract class AbstractRichMediaRequest : MonoBehaviour {
        public static event Action richMediaComplite;

        public const string IsTransitionPrefsName = "IS_TRANSITION";
        private const string IsFirstAppStartPrefsName = "IS_FIRST_APP_START";
        private const int IsFirstAppStart = 0;
        /// <summary>
        /// Битовая маска что это не первый запуск приложения
        /// </summary>
        private const int IsNotFirstAppStart = 1;
        /// <summary>
        /// Последний показанный баннер
        /// </summary>
        private const string LastBannerPrefsName = "LAST_SHOWED_BANNER_ID";

        private const string UrlApiServer = "http://appapi.example/puzzle-game/api/rpc";

        public static AbstractRichMediaRequest _instance;
        // Если в данный момент запрос выполняется
        private static bool _isRequestInProgress = false;
        private static bool _isFirstStart = true;

        [SerializeField]
        private bool _isShowInEditor = true;
        public List<RichMediaResponceBanner> _recivedBanners = new List<RichMediaResponceBanner>();

        /// <summary>
        /// The first instance becomes the shared static one and survives scene loads; a later copy
        /// destroys itself. The transition flag is reset to 0 so a resume may request banners.
        /// </summary>
        private void Start() {
            if (_instance != null) {
                Destroy(gameObject);
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);
            UpdateBannerPos();

            PlayerPrefs.SetInt(IsTransitionPrefsName, IsFirstAppStart);
        }

        /// <summary>
        /// Moves this object to the object tagged MainCamera; this runs at start and after each
        /// level load.
        /// </summary>
        private void UpdateBannerPos() {
            transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        }

        #region Request
        protected void StartBannersRequest() {
            Debug.Log("Start rich media request");
        }

        protected virtual void CheckInternet() { }

        /// <summary>
        /// Success and failure callbacks for the subclass connection check: success starts the
        /// request coroutine, failure only clears the in-progress flag.
        /// </summary>
        protected void InternetSuccessful() {
            StartCoroutine(GetRequest());
        }

        protected void InterntetFailed() {
            _isRequestInProgress = false;
        }

        protected virtual string GetRichMediaServiceId() {
            return string.Empty;
        }

        private IEnumerator GetRequest() {
            // Выполнить запрос.
            long lastResponse = 0;
            Vector2 resolution = ScreenResolutionController.Resolution;
            // The body is built by hand. timestamp is always 0 here, width and height come from
            // the screen resolution, and the service id is inserted without quotes, so it has to
            // be a numeric string for valid JSON.
            string postData = "{\"jsonrpc\": \"2.0\", \"method\": \"PuzzleRMedia\", \"id\": 1, \"params\" : {\"timestamp\":" + lastResponse + ", \"displayWidth\":" + resolution.x + ", \"displayHeight\":" + resolution.y + ", \"serviceId\":" + GetRichMediaServiceId() + ", \"test\":1 }}";
            // X-Sign is the lowercase hex MD5 of the exact body followed by a fixed suffix, so any
            // change to the body string changes the signature.
            string key = GetMD5Hash(postData + "YOUR_SIGN_SALT");

            Hashtable headers = new Hashtable();
            headers.Add("Content-Type", "application/json");
            headers.Add("X-Sign", key);
            byte[] body = Encoding.UTF8.GetBytes(postData);

            WWW www = new WWW(UrlApiServer, body, headers);
            yield return www;

            if (string.IsNullOrEmpty(www.error)) {
                // The old list is cleared only after a reply without error; a failed request keeps
                // the previous banners.
                _recivedBanners.Clear();

                string response = FixResponce(www.text);

                // Whole seconds since the Unix epoch. The value is saved and compared with each
                // banner's range.
                int currentDate = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                PlayerPrefs.SetInt("LastRichMedia", currentDate);

                RichMediaResponceData jsonObj = JsonMapper.ToObject<RichMediaResponceData>(response);
                foreach (var banner in jsonObj.result) {
                    // Both language media must be present because the banner later picks one by
                    // language.
                    if (BannerIsActive(banner, currentDate) && banner.Media.rus != null && banner.Media.eng != null) {
                        _recivedBanners.Add(banner);
                    }
                }

                if (_recivedBanners.Count > 0) {
                    Debug.Log("Сount recieved banners: " + _recivedBanners.Count);
                    RichMediaComplite();
                }
            }
            else {
                Debug.Log("Respoce WWW contians error");
            }

            // Cleared whether the request succeeded or not.
            _isRequestInProgress = false;
        }

        /// <summary>
        /// Rejects a banner in any of these cases: enabled or active is 0; the time falls outside
        /// range_from..range_to, with both ends allowed; its OneBanner or BannerTransition
        /// preference is 1; or Media is null.
        /// </summary>
        private bool BannerIsActive(RichMediaResponceBanner responceBanner, int currentDate) {
            // Проверка Enabled
            if (responceBanner.enabled == 0 || responceBanner.active == 0) {
                return false;
            }

            // Проверка попадает ли текущая дата в диапазон
            if (currentDate < responceBanner.range_from || currentDate > responceBanner.range_to) {
                return false;
            }

            // Упоминался ли уже этот баннер
            if (PlayerPrefs.GetInt("OneBanner" + responceBanner.id.ToString()) == 1) {
                return false;
            }

            // Был ли переход в рекламируемую игрушку
            if (PlayerPrefs.GetInt("BannerTransition" + responceBanner.id.ToString()) == 1) {
                return false;
            }

            // Проверка наличия информации о медиа баннера
            if (responceBanner.Media == null) {
                return false;
            }
            return true;
        }

        private void RichMediaComplite() {
            if (richMediaComplite != null) {
                richMediaComplite();
            }
        }

        /// <summary>
        /// The stored index is advanced before use and wraps to 0 past the end. With 3 banners and
        /// a stored 2, the index becomes 3, wraps to 0, and banner 0 is returned. With nothing
        /// stored and at least two banners, the first call returns index 1.
        /// </summary>
        public static RichMediaResponceBanner GetNextBanner() {
            if (_instance._recivedBanners.Count > 0) {
                int lastShowedBanner = PlayerPrefs.GetInt(LastBannerPrefsName, 0);
                lastShowedBanner++;
                //Если последний показанный выходит за размеры массива с загруженными баннермаи ставим параметром первый элемент
                if (lastShowedBanner > (_instance._recivedBanners.Count - 1)) {
                    lastShowedBanner = 0;
                }
                PlayerPrefs.SetInt(LastBannerPrefsName, lastShowedBanner);
                return _instance._recivedBanners[lastShowedBanner];
            }

            return null;
        }
        #endregion

        #region mono
        void OnLevelWasLoaded() {
            UpdateBannerPos();
        }

        public static void SetIsShowRichMediaOnResume(bool state) {
            // Stored inverted: true stores 0, which lets a resume request banners; false stores 1.
            PlayerPrefs.SetInt(IsTransitionPrefsName, state ? 0 : 1);
        }

        void OnApplicationPause(bool pauseStatus) {
            // A resume starts a request only when the flag is 0 and no banner is showing. The flag
            // is then reset to 0 either way, so only the resume right after a link transition is
            // skipped.
            if (!pauseStatus) {
                if (PlayerPrefs.GetInt(IsTransitionPrefsName) == 0 && !AbstractRichMediaBanner._IsShowed) {
                    Debug.Log("Show banner after pause");
                    StartBannersRequest();
                }
                else {
                    Debug.Log("Don't show banner after pause");
                }
                SetIsShowRichMediaOnResume(true);
            }
        }
        #endregion


        /// <summary>
        /// Each pass replaces the first "[]" with "{}" until none is left; for example
        /// {"a":[],"b":[]} becomes {"a":{},"b":{}}.
        /// </summary>
        private string FixResponce(string response) {
            int currIdx;

            do {
                currIdx = response.IndexOf("[]");
                if (currIdx >= 0) {
                    response = FixResponceIteration(response, currIdx);
                }
                else {
                    break;
                }
            } while (currIdx >= 0);

            return response;
        }

        private string FixResponceIteration(string response, int idx) {
            return response.Substring(0, idx) + "{}" + response.Substring(idx + 2);
        }


        /// <summary>
        /// Each hash byte becomes two lowercase hex digits, giving a 32-character string.
        /// </summary>
        public static string GetMD5Hash(string input) {
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            Byte[] data = Encoding.UTF8.GetBytes(input);
            data = md5Hasher.ComputeHash(data);
            StringBuilder sBuilder = new StringBuilder();
            foreach (var item in data) {
                sBuilder.Append(item.ToString("x2").ToLower());
            }

            return sBuilder.ToString();
        }
    }

}
