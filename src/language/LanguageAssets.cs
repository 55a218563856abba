/*
 * Holds localized strings as parallel key and value lists in ScriptableObject assets loaded from
 * Resources as "Language Assets " plus the language name. LanguageManager caches each loaded asset
 * per language and keeps the current one. It saves the choice through SavePrefs as an int and
 * raises onChangeLanguage whenever the language is set. Lookups fall back to the English asset
 * when the current language yields null or empty text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace language
{
    [CreateAssetMenu]
    public class LanguageAssets : ScriptableObject
    {
        public List<string> listKey = new List<string>();
        public List<string> listValue = new List<string>();
        public string GetText(string key)
        {
            // The index found in listKey selects from listValue, so the lists must stay aligned.
            // The first of any duplicate keys wins, and a missing key returns null.
            return listKey.Contains(key) == true ? listValue[listKey.IndexOf(key)] : null;
        }
    }
    public class LanguageManager
    {
        public static Action onChangeLanguage = null;
        private static Dictionary<Language, LanguageAssets> allLanguageAssets = new Dictionary<Language, LanguageAssets>();
        private static LanguageAssets languageAssets = null;

        /// <summary>
        /// used when a key has no text in the current language
        /// </summary>
        private static LanguageAssets languageAssetsDefault
        {
            get
            {
                if (allLanguageAssets.ContainsKey(Language.English) == false)
                {
                    // The English asset shares the per-language cache, so it is loaded at most
                    // once.
                    allLanguageAssets.Add(Language.English, Resources.Load<LanguageAssets>("Language Assets " + Language.English));
                }
                return allLanguageAssets[Language.English];
            }
        }

        public static Language language
        {
            get
            {
                // Read from PlayerPrefs key "Language", defaulting to Viet. The getter loads no
                // asset.
                return (Language)SavePrefs.GetInt("Language", (int)Language.Viet);
            }
            set
            {
                if (allLanguageAssets.ContainsKey(value) == false)
                {
                    allLanguageAssets.Add(value, Resources.Load<LanguageAssets>("Language Assets " + value));
                }
                languageAssets = allLanguageAssets[value];
                // Listeners run after languageAssets is switched but before the choice is saved.
                if (onChangeLanguage != null)
                {
                    onChangeLanguage();
                }
                SavePrefs.SetInt("Language", (int)value);
            }
        }
        public static string GetText(string key)
        {
            // Self-assignment runs the setter on the first lookup, loading the saved language and
            // firing onChangeLanguage. languageAssets is set before the event fires, so handlers
            // that call GetText do not recurse.
            if (languageAssets == null) { language = language; }
            string textValue = languageAssets.GetText(key);
            if (string.IsNullOrEmpty(textValue))
            {
                textValue = languageAssetsDefault.GetText(key);
            }
            return textValue;
        }
    }
}
