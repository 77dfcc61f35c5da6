/*
 * Offers to skip the current level after repeated restarts. Restart confirms the restart through
 * LevelManager. Skip records the level as skipped, logs it, advances and returns to the game.
 */
using Lanravex.UI.Core;
using Game.Levels;
using Game.Persistence;
using Game.Tracking;
using Game.UI.Game;

namespace Game.UI.SkipLevel
{
    public class SkipLevelMenu : Menu
    {
        public LevelManager levelManager;
        public Progress progress;
        public int restartsBeforeDisplaying;
        public GameAnalytics analytics;

        public bool ShouldBeDisplayed(Lanravex.Levels.Core.LevelId currentLevelId, int levelRestarts)
        {
            // Shown when the restart count is a multiple of restartsBeforeDisplaying and the level
            // is neither completed nor the last one. With a value of 3 that means 0, 3, 6 and so
            // on.
            return levelRestarts % restartsBeforeDisplaying == 0 
                && !progress.IsLevelCompleted(currentLevelId) 
                && !progress.IsLastLevel(currentLevelId);
        }

        public void RestartClicked ()
        {
            levelManager.ConfirmRestart();
        }

        public void SkipTriggered()
        {
            Lanravex.Levels.Core.LevelId currentLevelId = levelManager.currentLevelId;
            // The skip is recorded and logged before the level changes, so both use the skipped
            // level's id.
            progress.SkipLevel(currentLevelId);
            analytics.LevelSkipped(currentLevelId, GameAnalytics.MENU_SKIP);
            levelManager.ChangeToNextLevel();
            menus.Transition<GameMenu>();
        }
    }
}
