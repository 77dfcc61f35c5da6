/*
 * Holds three internal constants for a Facebook page: one for browsers, plus one each for the
 * Android and iOS app schemes. Only code in the same assembly can read them.
 */
using Lanravex.Assets.Core;
using Lanravex.Data.Events;
using UnityEngine;

namespace Lanravex.Externals
{
    public static class Facebook
    {
        internal const string MIDEREX_BROWSER_URI = "https://www.facebook.com/examplestudio";
        internal const string MIDEREX_ANDROID_APP_URI = "fb://page/100000000000000";
        internal const string MIDEREX_IOS_APP_URI = "fb://profile/100000000000000";
    }
}
