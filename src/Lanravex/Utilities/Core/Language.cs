/*
 * Gives one cached Language per LanguageEnum value, built on first request, with the enum's name
 * as code and a display name from NAMES.
 */
namespace Lanravex.Utilities.Core
{
    /// <summary>
    /// One shared instance for each LanguageEnum value; code is the enum's name.
    /// </summary>
    public class Language
    {
        private static readonly string[] NAMES =
        {
            "English", "Svenska", "Deutsch", "Français", "Español", "Português", "Italiano", "Русский", "ไทย",
            "Bahasa Indonesia", "中文", "日本語", "한국어"
        };

        private static readonly Language[] LANGUAGES = new Language[NAMES.Length];

        public readonly LanguageEnum languageEnum;
        public readonly string code;
        public readonly string name;

        private Language(LanguageEnum languageEnum)
        {
            this.languageEnum = languageEnum;
            code = languageEnum.ToString();
            // The enum's numeric value indexes NAMES, so both must list the languages in the same
            // order.
            name = NAMES[(int) languageEnum];
        }

        public static Language ForEnum(LanguageEnum languageEnum)
        {
            // A value at or past NAMES.Length throws here.
            return LANGUAGES[(int) languageEnum] ?? (LANGUAGES[(int) languageEnum] = new Language(languageEnum));
        }
    }
}
