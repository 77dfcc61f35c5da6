/*
 * Resolves which language is selected and looks up its texts by key. GetSelectedLanguage tries the
 * saved choice, then a debug override, then English. GetText loads that language's resource file
 * on first use and keeps its key-to-text map under the language code. ChangeSelectedLanguage saves
 * the code and then raises LanguageChanged so that subscribers can re-read their texts.
 */
using System;
using System.Collections.Generic;
using Lanravex.Constants;
using Lanravex.Debugging;
using Lanravex.Utilities.Core;
using UnityEngine;

namespace Lanravex.Assets.Texts.Core
{
    /// <summary>
    /// The selection is read from PlayerPrefs on every call; only the texts are cached.
    /// </summary>
    public static class LanguageCache
    {
        public static event Action LanguageChanged;

        private static readonly Dictionary<string, Dictionary<string, string>> TEXTS = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The saved choice, else the language of a DebugOptions that overrides, else English.
        /// </summary>
        public static Language GetSelectedLanguage()
        {
            if (Enum.TryParse(PlayerPrefs.GetString(PrefConstants.KEY_LANGUAGE, ""), out LanguageEnum saved))
            {
                return Language.ForEnum(saved);
            }

            var debugOptions = DebugOptions.Get();

            return debugOptions.ShouldOverrideSystemLanguage()
                ? debugOptions.GetLanguage()
                : Language.ForEnum(LanguageEnum.en);
        }

        public static void ChangeSelectedLanguage(Language language)
        {
            PlayerPrefs.SetString(PrefConstants.KEY_LANGUAGE, language.code);
            // This is raised after saving, so handlers that call GetText already get the new
            // language.
            LanguageChanged?.Invoke();
        }

        /// <summary>
        /// A key missing from the language's file reads as the key itself.
        /// </summary>
        public static string GetText(string key)
        {
            var code = GetSelectedLanguage().code;

            if (!TEXTS.TryGetValue(code, out var texts))
            {
                // A missing file is cached as an empty map, so it is not looked up again and every
                // key reads as itself.
                texts = TEXTS[code] = Load(code);
            }

            return texts.TryGetValue(key, out var text) ? text : key;
        }

        private static Dictionary<string, string> Load(string code)
        {
            var texts = new Dictionary<string, string>();
            var asset = Resources.Load<TextAsset>("Texts/" + code);

            foreach (var line in asset != null ? asset.text.Split('\n') : new string[0])
            {
                var separator = line.IndexOf('=');

                // Lines without '=' and lines starting with '=' are skipped. Only the first '='
                // splits, so a value may contain '='. A repeated key keeps its last value. For
                // example, "title = Hi\r" gives the key "title" and the value " Hi", because the
                // value keeps its leading space.
                if (separator > 0)
                {
                    texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).TrimEnd('\r');
                }
            }

            Logs.Localization("Loaded " + texts.Count + " texts for " + code);
            return texts;
        }
    }
}
