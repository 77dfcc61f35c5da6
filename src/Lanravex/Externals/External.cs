/*
 * Exposes scene-level actions for outside links: opening the website and privacy policy URLs,
 * asking for a store rating, and opening the Facebook page, with success callbacks for the last
 * two.
 */
using Lanravex.Data.Events;
using UnityEngine;

namespace Lanravex.Externals
{

    public class External : MonoBehaviour
    {
        public string androidId;
        public string iosId;
        public string websiteUrl;
        public string privacyPolicyUrl;

        private RateGame rateGame;

        /// <summary>
        /// RateGame is built here, so Rate must not be called before Awake has run.
        /// </summary>
        private void Awake()
        {
            rateGame = new RateGame(androidId, iosId);
        }

        public void OpenWebsite()
        {
            Application.OpenURL(websiteUrl);
        }

        public void OpenPrivacyPolicy()
        {
            Application.OpenURL(privacyPolicyUrl);
        }

        public void Rate(Callback successCallback)
        {
            rateGame.Rate(successCallback);
        }

        public void OpenFacebookPage(Callback successCallback)
        {
            FacebookAndroid.Open(successCallback);
        }

        /// <summary>
        /// Forwarding the pause event is what lets RateGame and FacebookAndroid fire their success
        /// callbacks when the app returns to the foreground.
        /// </summary>
        private void OnApplicationPause(bool paused)
        {
            rateGame.OnApplicationPause(paused);
            FacebookAndroid.OnApplicationPause(paused);
        }

        private void Update()
        {
        }
    }

}
