/*
 * Receives a level button's start-or-resume requests and its level unlocks.
 */
using Lanravex.Levels.Core;

namespace Lanravex.Levels.Selector
{

    public interface LevelButtonCallback
    {
        void StartOrResumeLevel(LevelId levelId);

        void LevelUnlocked(LevelId levelId);
    }

}
