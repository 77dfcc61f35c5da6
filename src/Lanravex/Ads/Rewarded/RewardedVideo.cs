/*
 * Shows a Unity Ads video for placementId and reports back only a full watch. IsAvailable asks
 * Unity Ads whether that placement is ready to show.
 */
using Lanravex.Constants;
using Lanravex.Data.Events;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Lanravex.Ads.Rewarded
{
    public class RewardedVideo : MonoBehaviour
    {
        public string placementId;

        public bool IsAvailable()
        {
            return Advertisement.IsReady(placementId);
        }

        /// <summary>
        /// Calls back only when the video was watched to the end.
        /// </summary>
        public void Display(Callback callback)
        {
            Logs.Ads("Showing " + placementId);
            Advertisement.Show(placementId, new ShowOptions
            {
                resultCallback = result =>
                {
                    Logs.Ads(placementId + ": " + result);

                    // Skipped and failed results are only logged, and the callback never runs for
                    // them.
                    if (result == ShowResult.Finished)
                    {
                        callback();
                    }
                }
            });
        }
    }
}
