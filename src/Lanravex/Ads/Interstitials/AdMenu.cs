using Lanravex.Constants;
using Lanravex.Data.Events;
using Lanravex.Progress;
using Lanravex.UI.Core;
using UnityEngine.Advertisements;

namespace Lanravex.Ads.Interstitials
{
    /// <summary>
    /// Every levelsBetweenAds-th call, unless ads were removed, this menu comes in, an interstitial
    /// shows, and the callback runs on the frame after it ends. Otherwise the callback runs at once.
    /// </summary>
    public class AdMenu : Menu
    {
        public AbstractProgress progress;
        public string placementId;
        public int levelsBetweenAds;

        private int calls;
        private CallbackOnce callback;
        private bool adEnded;

        public void ConsiderTransition(CallbackOnce callback)
        {
            calls++;

            if (!progress.HaveAdsBeenRemoved() && calls % levelsBetweenAds == 0 && Advertisement.IsReady(placementId))
            {
                this.callback = callback;
                menus.Transition(this);
            }
            else
            {
                callback.Invoke();
            }
        }

        public override void TransitionInDone()
        {
            Logs.Ads("Showing " + placementId);
            Advertisement.Show(placementId, new ShowOptions { resultCallback = result => adEnded = true });
        }

        /// <summary>
        /// Waiting for Update keeps the next transition out of the one that is ending.
        /// </summary>
        private void Update()
        {
            if (adEnded)
            {
                adEnded = false;
                callback.Invoke();
            }
        }
    }
}
