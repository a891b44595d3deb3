/*
 * Two-letter language codes as public static strings. They are not readonly, so any code can
 * reassign them, and no instance is needed to read them.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.Localization
{
    public class LocalizationLanguageCodes : MonoBehaviour
    {
        public static string RuCode = "ru";
        public static string EnCode = "en";
        public static string FrCode = "fr";
        public static string DeCode = "de";
        public static string ItCode = "it";
        public static string JaCode = "ja";
        public static string KoCode = "ko";
        public static string InCode = "in";
        public static string ZhCode = "zh";
    }
}
