/*
 * Sends level and hint events to Unity Analytics, doing nothing while the base class's isEnabled
 * is false. The timing state is static, so every instance shares one measured level, one start
 * time and one extra-move flag. LevelStarted must come before LevelCompleted or ReportBrokenLevel
 * for the same attempt, and LevelCompleted must run before Progress records the level as
 * completed, or no event is sent.
 */
using Game.Persistence;
using System.Collections.Generic;
using Lanravex.Data.Time;
using Lanravex.Levels.Core;
using UnityEngine.Analytics;
using Lanravex.Tracking;

namespace Game.Tracking
{
    public class GameAnalytics : LanravexAnalytics
    {
        public Progress progress;

        public static string MENU_MAIN = "main";
        public static string MENU_SKIP = "skip";

        private static long levelStartedTime;
        private static LevelId trackedLevelId;
        /// <summary>
        /// Set by CoinMove and reset by each LevelStarted, so it covers only the current attempt.
        /// </summary>
        private static bool extraMovePurchased;

        public void LevelStarted(LevelId levelId, int levelRestarts)
        {
            if (isEnabled)
            {
                // Only a first, unrestarted attempt at an uncompleted level starts the clock, so
                // restarts do not reset it and the reported time covers all attempts.
                if (!progress.IsLevelCompleted(levelId) && levelRestarts == 0)
                {
                    levelStartedTime = Times.Now();
                    trackedLevelId = levelId;
                }
                extraMovePurchased = false;
            }
        }

        public void LevelCompleted(LevelId levelId, int levelRestarts)
        {
            if (isEnabled && !progress.IsLevelCompleted(levelId))
            {
                Dictionary<string, object> values = new Dictionary<string, object>()
                {
                    { "restarts", levelRestarts }
                };
                // The time is added only when the clock was started for this same level, so
                // completing another level does not report a stale duration.
                if (levelId.Equals(trackedLevelId))
                {
                    values.Add("time", Times.SecondsSince(levelStartedTime));
                }
                AnalyticsEvent.LevelComplete(levelId.AnalyticsIndex(), values);
            }
        }

        public void LevelSkipped(LevelId levelId, string menu)
        {
            if (isEnabled)
            {
                Dictionary<string, object> values = new Dictionary<string, object>()
                {
                    { "menu", menu }
                };
                AnalyticsEvent.LevelSkip(levelId.AnalyticsIndex(), values);
            }
        }

        public void ReportBrokenLevel(LevelId levelId, int movesLeft)
        {
            // Reported only when moves remain and no extra move was bought this attempt.
            if (isEnabled && !extraMovePurchased && movesLeft > 0)
            {
                Dictionary<string, object> values = CreateLevelIndexParameter(levelId);
                values.Add("moves_left", movesLeft);
                AnalyticsEvent.Custom("level_broken", values);
            }
        }

        public void CoinHint(LevelId levelId)
        {
            CustomLevelEvent(levelId, "coin_hint");
        }

        public void CoinMove(LevelId levelId)
        {
            // Set even when analytics is disabled, so ReportBrokenLevel stays consistent if it is
            // enabled later.
            extraMovePurchased = true;
            CustomLevelEvent(levelId, "coin_move");
        }

        public void VideoHint(LevelId levelId)
        {
            CustomLevelEvent(levelId, "video_hint");
        }
        
        public void RateYes(LevelId levelId)
        {
            CustomLevelEvent(levelId, "rate_yes");
        }

        public void RateNo(LevelId levelId)
        {
            CustomLevelEvent(levelId, "rate_no");
        }

        private static Dictionary<string, object> CreateLevelIndexParameter(LevelId levelId)
        {
            return new Dictionary<string, object>() { { "level_index", levelId.AnalyticsIndex() } };
        }

        private void CustomLevelEvent(LevelId levelId, string eventName)
        {
            if (isEnabled)
            {
                Dictionary<string, object> values = CreateLevelIndexParameter(levelId);
                AnalyticsEvent.Custom(eventName, values);
            }
        }
    }
}
