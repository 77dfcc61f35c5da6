/*
 * The first AppSettings to wake applies the frame rate, maximum delta time, multi-touch and
 * screen-sleep settings, and its object survives scene loads. Any later instance destroys its own
 * object, so placing one in several scenes applies the settings once.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Lanravex.Settings {
    public class AppSettings : MonoBehaviour {
        public int fps;
        public float maxDeltaTime;
        public bool multiTouch;
        public bool keepScreenAwake;

        private static bool created;

        private void Awake() {
            if (!AppSettings.created) {
                AppSettings.created = true;
                Object.DontDestroyOnLoad(gameObject);

                Application.targetFrameRate = fps;

                Time.maximumDeltaTime = maxDeltaTime;

                Input.multiTouchEnabled = multiTouch;

                Screen.sleepTimeout = keepScreenAwake ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
            } else {
                Object.Destroy(gameObject);
            }
        }
    }
}
