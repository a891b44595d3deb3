using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.Com.Services.Localization
{
    /// <summary>
    /// The language is the device language when the game knows it, else English. Texts come from
    /// Resources "Localization/texts" (language code -> key -> text); a key the language lacks
    /// gets its English text, a key with no text at all gets null. Every label keeps position
    /// (0, 0) and font scale 1.
    /// </summary>
    public static class LocalizationManager
    {
        private const string TextsPath = "Localization/texts";
        private const string FontPath = "Localization/Font";

        private static readonly Dictionary<SystemLanguage, LocalizationData> Languages = new Dictionary<SystemLanguage, LocalizationData>
        {
            { SystemLanguage.English, new LocalizationData(LocalizationLanguage.English, LocalizationLanguageCodes.EnCode, FontPath, 1f) },
            { SystemLanguage.Russian, new LocalizationData(LocalizationLanguage.Russian, LocalizationLanguageCodes.RuCode, FontPath, 1f) },
            { SystemLanguage.French, new LocalizationData(LocalizationLanguage.fr_FR, LocalizationLanguageCodes.FrCode, FontPath, 1f) },
            { SystemLanguage.German, new LocalizationData(LocalizationLanguage.de_DE, LocalizationLanguageCodes.DeCode, FontPath, 1f) }
        };

        private static LocalizationData _currentLocalization;
        private static Dictionary<string, Dictionary<string, string>> _texts;

        public static LocalizationData CurrentLocalization
        {
            get
            {
                if (_currentLocalization == null && !Languages.TryGetValue(Application.systemLanguage, out _currentLocalization))
                {
                    _currentLocalization = Languages[SystemLanguage.English];
                }
                return _currentLocalization;
            }
        }

        /// <summary>
        /// The font prefab of the language, null when there is none.
        /// </summary>
        public static tk2dFontData CurrentFont
        {
            get
            {
                var font = Resources.Load(CurrentLocalization.FontPath) as GameObject;
                return font != null ? font.GetComponent<tk2dFontData>() : null;
            }
        }

        public static string GetLang()
        {
            return CurrentLocalization.Lang;
        }

        public static LocalizationObject GetLocalizationObjectByKey(LocalizationKey key)
        {
            if (_texts == null)
            {
                _texts = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(((TextAsset)Resources.Load(TextsPath)).text);
            }

            Dictionary<string, string> texts;
            string text;
            if ((_texts.TryGetValue(GetLang(), out texts) && texts.TryGetValue(key.ToString(), out text))
                || _texts[LocalizationLanguageCodes.EnCode].TryGetValue(key.ToString(), out text))
            {
                return new LocalizationObject(text, Vector2.zero, 1f);
            }
            return null;
        }
    }
}
