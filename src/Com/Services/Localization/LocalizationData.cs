/*
 * Settings for one language: its enum value, a code string, a font path and a scale factor that
 * labels multiply into their text scale.
 */
namespace Assets.Scripts.Com.Services.Localization
{
    public class LocalizationData
    {
        public LocalizationLanguage Language;
        public string Lang;
        public string FontPath;
        public float FontScaleKoef;

        public LocalizationData(LocalizationLanguage language, string lang, string fontPath, float fontScaleKoef)
        {
            Language = language;
            Lang = lang;
            FontPath = fontPath;
            FontScaleKoef = fontScaleKoef;
        }

        /// <summary>
        /// A substring test, not equality: with Lang "en", the string "en_US" matches. A null
        /// argument throws.
        /// </summary>
        public bool IsLocale(string localizationString)
        {
            if (localizationString.Contains(Lang))
            {
                return true;
            }

            return false;
        }
    }
}
