/*
 * Shows one promotional banner at a time. When the request component raises its completion event,
 * the banner takes the next banner from it and, unless one is already showing, loads the image for
 * the current language. The image comes either from the network, and is then saved locally, or
 * from a previously saved copy. The texture becomes a sprite sized to the screen height, is
 * rotated if portrait, and is scaled in. The static _IsShowed flag is also read by the request
 * component on resume. A click runs the subclass Transition; closing scales the banner out and
 * then deactivates it.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services.RichMedia {
    public abstract class AbstractRichMediaBanner : MonoBehaviour {
        #region Banner

        /// <summary>
        /// Set when loading begins and cleared on a download error or when the banner is turned
        /// off; while it is true, completion events fetch a banner but do not load it.
        /// </summary>
        public static bool _IsShowed = false;

        private RichMediaResponceBanner _banner;
        private string _bannerURL;
        private string _bannerImageURL;

        [SerializeField]
        private SpriteRenderer _bannerTexture;
        [SerializeField]
        private GameObject _bannerGO;
        [SerializeField]
        private GameObject _shadowGO;

        private static Dictionary<string, int> _nextBannerIdx;
        private float _pixelsPerMeterIPadRetina = 100;
        private float _pixelsPerMeterOther = 50;

        [SerializeField]
        private float _showTime = 0.3f;

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling an
        /// inactive component.
        /// </summary>
        private void OnEnable() {
            AbstractRichMediaRequest.richMediaComplite += DownloadComplite;
        }

        private void OnDisable() {
            AbstractRichMediaRequest.richMediaComplite -= DownloadComplite;
        }

        private void DownloadComplite() {
            _banner = AbstractRichMediaRequest.GetNextBanner();
            if (_banner != null && !_IsShowed) {
                StartCoroutine(LoadBanner());
            }
        }

        protected virtual string GetLang() {
            return string.Empty;
        }

        private IEnumerator LoadBanner() {
            string lang = GetLang();
            // "ru" selects the Russian link and image; any other value, including the empty string
            // returned by the base GetLang, selects the English ones.
            switch (lang) {
                case "ru":
                    _bannerURL = _banner.banner_rus_url;
                    _bannerImageURL = _banner.Media.rus.image;
                    break;

                default:
                    _bannerURL = _banner.banner_eng_url;
                    _bannerImageURL = _banner.Media.eng.image;
                    break;
            }

            if (!string.IsNullOrEmpty(_bannerURL) && !string.IsNullOrEmpty(_bannerImageURL)) {
                _IsShowed = true;
                // The cache name joins language and banner id, so each language version of a
                // banner is stored and looked up separately.
                string bannerFileName = "Banner_" + lang + "_" + _banner.id;
                if (!ImageSerializator.IsImageExists(bannerFileName)) {
                    // Скачиваем картинку
                    WWW wwwBannerImage = new WWW(_bannerImageURL);
                    yield return wwwBannerImage;

                    // Проверка отсутствия ошибки
                    if (string.IsNullOrEmpty(wwwBannerImage.error)) {
                        ImageSerializator.SaveImage(bannerFileName, wwwBannerImage.texture, false);
                        SetBannerTexture(wwwBannerImage.texture);
                    } else {
                        // After a download error the flag is cleared so a later completion event
                        // can try again; nothing is shown.
                        _IsShowed = false;
                        yield return null;
                    }
                } else {
                    // Загружаем картинку из памяти
                    WWW wwwBannerImage = new WWW(ImageSerializator.GetImagePathForLoad(bannerFileName));
                    yield return wwwBannerImage;
                    SetBannerTexture(wwwBannerImage.texture);
                }
            } else {
                Debug.Log("Banner Media is null");
                yield return null;
            }
        }

        private void SetBannerTexture(Texture2D tex) {
            if (tex != null) {
                // Pixels per unit scale with screen height, so a screen 1536 pixels high gives 100
                // and a 400-pixel texture is 4 units tall. The collider is sized in the same units
                // so it covers the whole image.
                float pixelsPerMeter = ScreenResolutionController.Resolution.y / 15.36f;
                _bannerTexture.sprite = ImageSerializator.LoadSpriteFromTexture(tex, pixelsPerMeter);
                // размер коллайдера
                _bannerTexture.GetComponent<BoxCollider>().size = new Vector3(tex.width / pixelsPerMeter, tex.height / pixelsPerMeter, 1);

                // A texture taller than wide is turned 90 degrees so it displays sideways.
                if (tex.width < tex.height) {
                    _bannerTexture.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
                } else {
                    _bannerTexture.transform.localRotation = Quaternion.Euler(Vector3.zero);
                }

                ShowBanner();
            }
        }

        #region Anim

        private void ShowBanner() {
            _bannerGO.SetActive(true);
            _shadowGO.SetActive(true);
            _bannerTexture.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            iTween.ScaleTo(_bannerTexture.gameObject, iTween.Hash("scale", Vector3.one, "time", _showTime, "easetype", iTween.EaseType.easeOutBack));
        }

        private void HideBanner() {
            // When the tween ends, iTween sends OffBanner to this object, which deactivates the
            // banner and clears _IsShowed.
            iTween.ScaleTo(_bannerTexture.gameObject, iTween.Hash("scale", Vector3.zero, "time", _showTime, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OffBanner", "oncompletetarget", this.gameObject));
        }

        #region CallBacks
        // Callback вызывается при срабатывании твина
        private void OffBanner() {
            _bannerTexture.transform.localScale = Vector3.zero;
            _bannerGO.SetActive(false);
            _shadowGO.SetActive(false);

            _IsShowed = false;
        }
        #endregion

        #endregion

        #region Clicks

        public void CloseBanner() {
            HideBanner();
        }

        public void BannerClick() {
            Transition();
        }

        protected virtual void Transition() {
        }

        /// <summary>
        /// Serves as the parent control success callback: the banner is switched off at once and
        /// its link opened.
        /// </summary>
        protected void ParentControlComplite() {
            OffBanner();
            GoToUrl();
        }

        private void GoToUrl() {
            // The stored flag makes BannerIsActive reject this banner id in later requests.
            // Passing false stores the transition flag, so the next resume does not request
            // banners.
            PlayerPrefs.SetInt("BannerTransition" + _banner.id, 1);
            AbstractRichMediaRequest.SetIsShowRichMediaOnResume(false);
            Application.OpenURL(_bannerURL);
        }

        #endregion
        #endregion
    }

}
