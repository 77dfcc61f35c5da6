/*
 * Holds the saved progress: coins, completed-level counts per pack, the current level, one-time
 * flags and the video hint status. Pack numbers index completedLevels from 1, and the array grows
 * when a higher pack is written.
 */
using System;
using Lanravex.Data.Core;
using Lanravex.Items;
using Lanravex.Levels.Core;

namespace Game.Persistence
{
    /// <summary>
    /// The saved state. completedLevels[packNo - 1] is the number of levels completed in a pack.
    /// </summary>
    [Serializable]
    public class ProgressFile : Duplicable<ProgressFile>
    {
        public int coins;
        public int[] completedLevels;
        public LevelId currentLevel;
        public bool rated;
        public bool facebookVisited;
        public bool adsRemoved;
        public RegeneratingItemStatus videoHints;

        public int GetCompletedLevels(int packNo)
        {
            // A pack past the end reads as 0: with length 3, packNo 5 gives 0. packNo must be at
            // least 1.
            return packNo <= completedLevels.Length ? completedLevels[packNo - 1] : 0;
        }

        public void SetCompletedLevels(int packNo, int count)
        {
            if (packNo > completedLevels.Length)
            {
                // Resize keeps the existing counts and fills the new slots with 0.
                Array.Resize(ref completedLevels, packNo);
            }
            completedLevels[packNo - 1] = count;
        }

        public ProgressFile Copy()
        {
            return new ProgressFile
            {
                coins = coins,
                completedLevels = (int[]) completedLevels.Clone(),
                currentLevel = currentLevel.Copy(),
                rated = rated,
                facebookVisited = facebookVisited,
                adsRemoved = adsRemoved,
                videoHints = videoHints.Copy()
            };
        }
    }
}
