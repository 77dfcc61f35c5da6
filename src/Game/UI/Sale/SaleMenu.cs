/*
 * Sale offer shown after listed levels on a first completion. The text is filled with the
 * completed level's number. A successful purchase animates the coins and advances; declining just
 * advances.
 */
using System.Linq;
using Lanravex.IAP;
using Lanravex.UI.Core;
using Game.Levels;
using Game.Persistence;
using Game.UI.Common;
using Game.UI.Game;
using Lanravex.Assets.Texts.Components;
using Lanravex.Data.Events;
using Lanravex.Levels.Core;
using UnityEngine;

namespace Game.UI.Sale
{
    public class SaleMenu : Menu
    {
        public LevelManager levelManager;
        public CoinInventory coinInventory;
        public Purchases purchases;
        public Purchase purchase;
        public Progress progress;
        public LevelId[] showAfterLevels;
        public LocalizedTemplateText levelsCompletedText;

        public bool ShouldBeDisplayed(LevelId levelCompleted)
        {
            return showAfterLevels.Contains(levelCompleted) && progress.WasFirstCompletion();
        }

        public override void TransitionInStarting()
        {
            // The level has not advanced yet, so this is the number of the level just completed.
            levelsCompletedText.Populate(levelManager.currentLevelId.levelNo);
        }

        public void PurchaseClicked ()
        {
            // Only a success callback is given, so the level advances only through
            // PurchaseSuccessful or DeclineClicked.
            purchases.InitiatePurchase(purchase, ResultCallbacks.SuccessOnly(new Callback(PurchaseSuccessful)));
        }

        private void PurchaseSuccessful()
        {
            coinInventory.AnimateIfCoinsChanged();
            NextLevel();
        }

        private void NextLevel()
        {
            levelManager.ChangeToNextLevel();
            menus.Transition<GameMenu>();
        }

        public void DeclineClicked ()
        {
            NextLevel();
        }
    }
}
