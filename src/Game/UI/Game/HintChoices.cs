/*
 * Pops the coin and video hint buttons in and out together. The video button appears only when a
 * rewarded video is available, and the regeneration timer is refreshed each time the choices open.
 */
using Lanravex.Ads.Rewarded;
using Lanravex.Items;
using Lanravex.UI.State;
using UnityEngine;

namespace Game.UI.Game
{
    public class HintChoices : MonoBehaviour
    {
        public TransitionButton coinButton;
        public TransitionButton videoButton;
        public RegenerationTimer videoHintTimer;
        public RewardedVideo rewardedVideo;
        
        /// <summary>
        /// Tracks the last requested visibility, so ToggleAnimating alternates between showing and
        /// hiding.
        /// </summary>
        private bool visible;

        public void Hide()
        {
            coinButton.SetVisibleAnimating(false);
            videoButton.SetVisibleAnimating(false);
            visible = false;
        }

        public void ToggleAnimating()
        {
            // The flag flips before the branch, so the first call after Hide shows the choices.
            visible = !visible;
            if (visible)
            {
                coinButton.SetVisibleAnimating(true);
                videoButton.SetVisibleAnimating(rewardedVideo.IsAvailable());
                videoHintTimer.Refresh();
            }
            else
            {
                Hide();
            }
        }

        public void HighlightVideoHintTimer()
        {
            videoHintTimer.Highlight();
        }
    }
}
