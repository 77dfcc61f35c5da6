/*
 * Loads the saved player state in Awake, or builds a new one, and serves it through getters and
 * setters, each setter saving at once. Levels are stored per pack as a count of completed levels,
 * so completing or skipping a level also marks all earlier levels of its pack. LevelCompleted adds
 * the level reward only on a first completion and records which it was for WasFirstCompletion.
 */
using System.IO;
using Game.Levels;
using Lanravex.Assets.Core;
using Lanravex.Items;
using Lanravex.Levels.Core;
using Lanravex.Progress;
using UnityEngine;

namespace Game.Persistence
{
    /// <summary>
    /// The player's saved state. Must wake before the components that read it in their Awake
    /// (CoinInventory, RegenerationTimer). Every change is saved.
    /// </summary>
    public class Progress : AbstractProgress
    {
        public RegeneratingItem videoHints;
        public IntegerAsset levelReward;
        public int startingCoins;

        private ProgressFileIo<ProgressFile> fileIo;
        private ProgressFile file;
        private bool firstCompletion;

        private void Awake()
        {
            // The main file and its backup both live in the persistent data path.
            fileIo = new ProgressFileIo<ProgressFile>(
                Path.Combine(Application.persistentDataPath, "progress.dat"),
                Path.Combine(Application.persistentDataPath, "progress.bak"));
            // With nothing read back, a new state starts with the starting coins, no completed
            // levels and the first level; it is not written until the first change.
            file = fileIo.ReadFileSynchronously() ?? new ProgressFile
            {
                coins = startingCoins,
                completedLevels = new int[0],
                currentLevel = LevelId.FirstLevel(),
                videoHints = new RegeneratingItemStatus(videoHints.capacity, 0)
            };
            // Hands the saved status to videoHints, one reason this component must wake first.
            videoHints.AddStatus(file.videoHints);
        }

        public int GetCoins()
        {
            return file.coins;
        }

        public void AddCoins(int amount)
        {
            file.coins += amount;
            SaveFile();
        }

        public override bool HasRatedGame()
        {
            return file.rated;
        }

        public void SetGameRated()
        {
            file.rated = true;
            SaveFile();
        }

        public override bool HasVisitedFacebookPage()
        {
            return file.facebookVisited;
        }

        public void SetVisitedFacebookPage()
        {
            file.facebookVisited = true;
            SaveFile();
        }

        public override bool HaveAdsBeenRemoved()
        {
            return file.adsRemoved;
        }

        public void RemoveAds()
        {
            file.adsRemoved = true;
            SaveFile();
        }

        public LevelId GetCurrentLevel()
        {
            // Copies in and out keep the saved id unchanged when a caller later changes its
            // LevelId.
            return file.currentLevel.Copy();
        }

        public void SetCurrentLevel(LevelId levelId)
        {
            file.currentLevel = levelId.Copy();
            SaveFile();
        }

        public bool IsLevelCompleted(LevelId levelId)
        {
            // With 5 completed in a pack, levels 1 to 5 count as completed and level 6 does not.
            return levelId.levelNo <= GetCompletedLevelsForPack(levelId.packNo);
        }

        /// <summary>
        /// Counts the level and those before it as completed, without a reward.
        /// </summary>
        public void SkipLevel(LevelId levelId)
        {
            // The count never goes down: skipping a level that is already completed changes
            // nothing.
            if (!IsLevelCompleted(levelId))
            {
                file.SetCompletedLevels(levelId.packNo, levelId.levelNo);
                SaveFile();
            }
        }

        /// <summary>
        /// A first completion also adds the level reward. WasFirstCompletion then tells which it
        /// was.
        /// </summary>
        public void LevelCompleted(LevelId levelId)
        {
            // Set on every call, so WasFirstCompletion describes only the latest one.
            firstCompletion = !IsLevelCompleted(levelId);
            if (firstCompletion)
            {
                file.SetCompletedLevels(levelId.packNo, levelId.levelNo);
                // AddCoins saves, which also stores the new completion count.
                AddCoins(levelReward.value);
            }
        }

        public bool WasFirstCompletion()
        {
            return firstCompletion;
        }

        public bool IsLastLevel(LevelId levelId)
        {
            return levelId.levelNo == GetLevelCountForPack(levelId.packNo);
        }

        public override int GetLevelCountForPack(int packNo)
        {
            // Reads and parses the pack's JSON on every call.
            return LevelPack.Load(packNo).levels.Length;
        }

        public override int GetCompletedLevelsForPack(int packNo)
        {
            return file.GetCompletedLevels(packNo);
        }

        public override void SaveFile()
        {
            // Every change writes the whole file asynchronously.
            fileIo.WriteFileAsynchronously(file);
        }

        private void OnApplicationQuit()
        {
            fileIo.OnApplicationQuit();
        }
    }
}
