/*
 * PlayerPrefs-style key strings for the sound-effects flag, the music flag and the selected
 * language.
 */
namespace Lanravex.Constants
{
    public static class PrefConstants
    {
        public const string KEY_AUDIO_FX_ENABLED = "lanravex_audio_fx_enabled";
        public const string KEY_AUDIO_MUSIC_ENABLED = "lanravex_audio_music_enabled";
        public const string KEY_LANGUAGE = "lanravex_language";
    }
}
