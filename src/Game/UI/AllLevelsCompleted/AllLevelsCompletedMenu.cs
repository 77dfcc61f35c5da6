/*
 * Screen shown after the final level. On entering, it decides once from Progress whether this was
 * the first completion; only then are the earned coins shown, counted and sent flowing as
 * particles. Leaving through the menu restarts the last level and hands over to a refreshed main
 * menu.
 */
using Lanravex.Particles;
using Game.Audio;
using Game.Levels;
using Game.Persistence;
using Game.UI.Common;
using Game.UI.Main;
using Lanravex.UI.Core;
using UnityEngine;
using Lanravex.UI.Positioning;

namespace Game.UI.AllLevelsCompleted
{
    public class AllLevelsCompletedMenu : Menu
    {
        public LevelManager levelManager;
        public Progress progress;
        public GameObject earnedCoins;
        public CoinInventory coinInventory;
        public ParticleFlowConfiguration coinFlow;
        public DependentPosition[] dependents;
        public GameFx fx;

        public override void TransitionInStarting()
        {
            // Earlier particles are cleared and dependent positions recomputed before the screen
            // appears, so the layout matches the coin display being shown or hidden.
            earnedCoins.SetActive(ShouldShowEarnings());
            coinFlow.CleanUp();
            foreach (DependentPosition dependent in dependents)
            {
                dependent.Refresh();
            }
        }

        private bool ShouldShowEarnings()
        {
            return progress.WasFirstCompletion();
        }

        public override void TransitionInDone()
        {
            fx.Play(fx.allLevelsCompleted);
            if (ShouldShowEarnings())
            {
                coinInventory.AnimateIfCoinsChanged();
                coinFlow.StartFlow();
            }
        }

        public void MenuClicked()
        {
            // The level is restarted before the main menu is refreshed, so the refresh sees the
            // restarted level.
            levelManager.RestartLastLevel();
            menus.Get<MainMenu>().RefreshForCurrentLevel();
            menus.Transition<MainMenu>();
        }
    }
}
