/*
 * Maps the device's system language to a short language suffix string. On Android it also reads
 * the Java locale, so that "zh_TW" yields "cht". Any language without a mapping falls back to
 * "en".
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    public static class LocalizationManager
    {
        /// <summary>
        /// Languages missing from this table get no suffix here and end up as "en". Only
        /// SystemLanguage.Chinese is a key, so other Chinese enum values get no match.
        /// </summary>
        private static readonly Dictionary<SystemLanguage, string> LanguageMapping = new Dictionary<SystemLanguage, string>
            {
                {SystemLanguage.English,"en"},
                {SystemLanguage.Chinese,"chs"},
                {SystemLanguage.German,"de"},
                {SystemLanguage.French,"fr"},
                {SystemLanguage.Italian,"it"},
                {SystemLanguage.Japanese,"jp"},
                {SystemLanguage.Korean,"ko"},
                {SystemLanguage.Portuguese,"pt"},
                {SystemLanguage.Spanish,"sp"},
                {SystemLanguage.Hebrew,"he"},
                {SystemLanguage.Russian,"ru"},
            };

        public static string GetCurrentLanguageExtension()
        {
            // Null when the system language is not a key, which leaves the "en" fallback below to
            // supply the result.
            var lang = LanguageMapping.ContainsKey(UnityEngine.Application.systemLanguage) ? LanguageMapping[UnityEngine.Application.systemLanguage] : null;

            //special case for Traditional Chinese
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                // Walks currentActivity, then getResources, then getConfiguration, then locale
                // through Unity's Java bridge to get the locale string. A "zh_TW" match returns
                // "cht" at once, before the mapped value or the fallback is used.
                using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                    var resources = activity.Call<AndroidJavaObject>("getResources");
                    var configure = resources.Call<AndroidJavaObject>("getConfiguration");
                    var locale = configure.Get<AndroidJavaObject>("locale");

                    string value = locale.Call<string>("toString");

                    if (value == "zh_TW")
                        return "cht";
                }
            }

            // Both an unmapped language and an empty mapping resolve to "en".
            if (string.IsNullOrEmpty(lang))
                lang = "en";

            return lang;
    }
    }
}
