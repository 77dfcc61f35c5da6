/*
 * Main menu with the level selector, plus resume, rate, Facebook, shop and settings actions. As a
 * LevelButtonCallback it starts or resumes a chosen level and records a skip when a level is
 * unlocked. Rating the game and visiting Facebook each grant rewardAmount coins once, guarded by
 * flags in Progress. The transition hooks are passed on to the level selector scroll.
 */
using Lanravex.Ads.Interstitials;
using Lanravex.Assets.Core;
using Lanravex.Data.Events;
using Lanravex.Externals;
using Lanravex.Levels.Core;
using Lanravex.Levels.Selector;
using Lanravex.UI.Core;
using Lanravex.UI.Scroll;
using Game.Audio;
using Game.Levels;
using Game.Persistence;
using Game.Tracking;
using Game.UI.Common;
using Game.UI.Game;
using Game.UI.Rate;
using Game.UI.Settings;
using Game.UI.Shop;

namespace Game.UI.Main
{
    public class MainMenu : Menu, LevelButtonCallback
    {
        public Progress progress;
        public LevelManager levelManager;
        public GameFx fx;
        public External external;
        public GameAnalytics analytics;
        public CoinInventory coinInventory;
        public IntegerAsset rewardAmount;
        public LevelButtonInstantiator levelButtonInstantiator;
        public DynamicScroll levelSelector;

        public void RefreshForCurrentLevel()
        {
            LevelId currentLevel = levelManager.currentLevelId;
            levelButtonInstantiator.SetCurrentLevel(currentLevel);
            int levelCount = progress.GetLevelCountForPack(currentLevel.packNo);
            // levelNo counts from 1 while the scroll index counts from 0, so level 7 scrolls to
            // index 6 within its pack's level count.
            levelSelector.RefreshForIndex(currentLevel.levelNo - 1, levelCount);
        }

        public void StartOrResumeLevel(LevelId levelId)
        {
            fx.Play(fx.button);
            levelManager.StartOrResumeLevel(levelId);
            // Persisting happens after StartOrResumeLevel, so the stored level is the one just
            // chosen.
            levelManager.PersistCurrentLevel();
            menus.Transition<GameMenu>();
        }

        public void LevelUnlocked (LevelId levelId)
        {
            // Unlocking level N marks level N-1 as skipped; for example, unlocking level 5 skips
            // level 4.
            LevelId previousLevelId = levelId.Previous();
            progress.SkipLevel(previousLevelId);
            levelSelector.RefreshInline();
            analytics.LevelSkipped(previousLevelId, GameAnalytics.MENU_MAIN);
        }

        public void ResumeClicked ()
        {
            menus.Transition<GameMenu>();
        }

        public void RateClicked ()
        {
            external.Rate(new Callback(ReturnedAfterRatingGame));
        }

        public void ReturnedAfterRatingGame ()
        {
            // The flag makes the reward a one-time grant. It is set before the coins are added,
            // and later returns do nothing.
            if (!progress.HasRatedGame())
            {
                progress.SetGameRated();
                progress.AddCoins(rewardAmount.value);
                coinInventory.AnimateIfCoinsChanged();
            }
        }

        public void FacebookClicked ()
        {
            external.OpenFacebookPage(new Callback(ReturnedFromFacebook));
        }

        private void ReturnedFromFacebook ()
        {
            // Same one-time guard as the rating reward, using a separate flag.
            if (!progress.HasVisitedFacebookPage())
            {
                progress.SetVisitedFacebookPage();
                progress.AddCoins(rewardAmount.value);
                coinInventory.AnimateIfCoinsChanged();
            }
        }

        public void ShopClicked ()
        {
            menus.Transition<ShopMenu>();
        }

        public void SettingsClicked ()
        {
            menus.Transition<SettingsMenu>();
        }

        public override void TransitionInStarting ()
        {
            levelSelector.TransitionInStarting();
        }

        public override void TransitionInDone ()
        {
            levelSelector.TransitionInDone();
        }
    }
}
