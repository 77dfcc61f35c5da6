/*
 * Shown after a level is completed. Earned coins and the coin particle flow appear only when
 * progress reports a first completion. Next level passes through AdMenu and then Proceed, which
 * picks the rate menu, the sale menu or the next level, in that order. The compliment text moves
 * to its next entry when the menu has left the screen.
 */
using Lanravex.Particles;
using Game.Persistence;
using UnityEngine;
using Lanravex.Assets.Texts.Components;
using Lanravex.UI.Core;
using Lanravex.Ads.Interstitials;
using Lanravex.Data.Events;
using Lanravex.Levels.Core;
using Game.Levels;
using Game.UI.Common;
using Game.UI.Game;
using Game.UI.Rate;
using Game.UI.Sale;

namespace Game.UI.LevelCompleted
{
    public class LevelCompletedMenu : Menu
    {
        public LevelManager levelManager;
        public Progress progress;
        public CoinInventory coinInventory;
        public GameObject earnedCoins;
        public SeriesText levelCompletedCompliment;
        public ParticleFlowConfiguration coinFlow;

        public override void TransitionInStarting ()
        {
            earnedCoins.SetActive(ShouldShowEarnings());
            // The previous flow is cleaned up each time the menu opens, even when no earnings are
            // shown.
            coinFlow.CleanUp();
        }

        private bool ShouldShowEarnings ()
        {
            return progress.WasFirstCompletion();
        }

        public override void TransitionInDone ()
        {
            if (ShouldShowEarnings())
            {
                coinInventory.AnimateIfCoinsChanged();
                // The coin animation and flow begin only once the menu is fully shown.
                coinFlow.StartFlow();
            }
        }

        public override void TransitionOutDone ()
        {
            levelCompletedCompliment.Next();
        }

        public void NextLevelClicked ()
        {
            // Proceed does not run directly; it is handed as a callback to
            // AdMenu.ConsiderTransition.
            menus.Get<AdMenu>().ConsiderTransition(CallbackOnce.of(new Callback(Proceed)));
        }

        private void Proceed()
        {
            LevelId currentLevel = levelManager.currentLevelId;
            SaleMenu saleMenu = menus.Get<SaleMenu>();
            RateMenu rateMenu = menus.Get<RateMenu>();
            // The rate menu takes priority: if both would show for the same level, only the rate
            // menu does. Only the last branch changes level here; the rate and sale menus call
            // ChangeToNextLevel themselves when they close.
            if (rateMenu.ShouldBeDisplayed(currentLevel))
            {
                menus.Transition(rateMenu);
            }
            else if (saleMenu.ShouldBeDisplayed(currentLevel))
            {
                menus.Transition(saleMenu);
            }
            else
            {
                levelManager.ChangeToNextLevel();
                menus.Transition<GameMenu>();
            }
        }
    }
}
