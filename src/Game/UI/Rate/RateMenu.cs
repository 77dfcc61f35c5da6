/*
 * Offered after chosen levels to players who have not rated the game. Both buttons log the choice
 * and move on to the next level. Rate also opens the external rating flow, whose callback grants
 * the reward once.
 */
using System.Linq;
using Lanravex.Assets.Core;
using Lanravex.Data.Events;
using Lanravex.Externals;
using Lanravex.Levels.Core;
using Lanravex.UI.Core;
using Game.Levels;
using Game.Persistence;
using Game.Tracking;
using Game.UI.Common;
using Game.UI.Game;

namespace Game.UI.Rate
{
    public class RateMenu : Menu
    {
        public External external;
        public LevelId[] showAfterLevels;
        public GameAnalytics analytics;
        public LevelManager levelManager;
        public Progress progress;
        public IntegerAsset rewardAmount;
        public CoinInventory coinInventory;

        public bool ShouldBeDisplayed (LevelId levelCompleted)
        {
            // All three conditions must hold: the level is listed, the game is not yet rated, and
            // this was the level's first completion.
            return showAfterLevels.Contains(levelCompleted) && !progress.HasRatedGame() && progress.WasFirstCompletion();
        }

        public void DeclineClicked()
        {
            analytics.RateNo(levelManager.currentLevelId);
            NextLevel();
        }

        private void  NextLevel ()
        {
            levelManager.ChangeToNextLevel();
            menus.Transition<GameMenu>();
        }

        public void RateClicked()
        {
            // Logged before NextLevel runs, so currentLevelId is still the level just completed.
            analytics.RateYes(levelManager.currentLevelId);
            external.Rate(new Callback(ReturnedAfterRatingGame));
            // The level advances right after the rating is requested, without waiting for the
            // callback; the reward arrives whenever the callback runs.
            NextLevel();
        }

        public void ReturnedAfterRatingGame ()
        {
            if (!progress.HasRatedGame())
            {
                progress.SetGameRated();
                progress.AddCoins(rewardAmount.value);
                coinInventory.AnimateIfCoinsChanged();
            }
        }
    }
}
