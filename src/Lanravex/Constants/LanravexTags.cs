/*
 * Three tag name strings kept as constants so every caller uses one spelling.
 */
namespace Lanravex.Constants
{
    public static class LanravexTags
    {
        public const string FX = "Fx";
        public const string EDIT = "Edit";
        public const string DEBUG_OPTIONS = "Debug Options";
    }
}
