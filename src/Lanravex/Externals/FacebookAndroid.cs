/*
 * Opens the Facebook page in the native Android app when it is installed and enabled, and in a
 * browser otherwise, and treats the app's next return from pause as success. State lives in static
 * fields, so only one callback can be pending at a time and a second Open replaces the first.
 */
using System;
using Lanravex.Data.Events;
using UnityEngine;

namespace Lanravex.Externals
{

    public static class FacebookAndroid
    {
        private const string FACEBOOK_ANDROID_APP = "com.facebook.katana";

        /// <summary>
        /// Open needs OnApplicationPause to be forwarded from a MonoBehaviour, as External does, or
        /// the callback never fires.
        /// </summary>
        public static void Open(Callback successCallback)
        {
            FacebookAndroid.successCallback = successCallback;

            state = State.CLICKED;

            Application.OpenURL(IsAndroidAppInstalled(FACEBOOK_ANDROID_APP)
                ? "fb://page/000000000000000" 
                : "https://www.facebook.com/examplegamestudio");
        }

        /// <summary>
        /// Queries the Android PackageManager over the Java bridge; any exception, such as a
        /// missing package or no Android runtime, yields false.
        /// </summary>
        private static bool IsAndroidAppInstalled(string appId)
        {
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
                AndroidJavaObject appInfo = packageManager.Call<AndroidJavaObject>("getApplicationInfo", appId, 0);
                bool enabled = appInfo.Get<bool>("enabled");

                return enabled;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void OnApplicationPause(bool paused)
        {
            // Only a resume (paused false) after a click counts; the callback is then cleared and
            // the state reset so that it fires once.
            if (paused || state != State.CLICKED) return;

            successCallback?.Invoke();
            successCallback = null;
            state = State.IDLE;
        }

        private enum State
        {
            IDLE,
            CLICKED
        }

        private static State state = State.IDLE;
        private static Callback successCallback;
    }

}
