/*
 * Coin shop. The coin inventory display animates in and out together with the menu, and a
 * successful purchase recounts the coins. Return goes to whichever menu was shown before.
 */
using Lanravex.Data.Events;
using Lanravex.IAP;
using Lanravex.UI.Core;
using Game.UI.Common;

namespace Game.UI.Shop
{
    public class ShopMenu : Menu
    {
        public Purchases purchases;
        public CoinInventory coinInventory;

        public override void TransitionInStarting ()
        {
            coinInventory.StartAnimatingIn();
        }

        public override void TransitionOutStarting ()
        {
            coinInventory.StartAnimatingOut();
        }

        public void PurchaseCoinsClicked (Purchase purchase)
        {
            purchases.InitiatePurchase(purchase, ResultCallbacks.SuccessOnly(new Callback(CoinsPurchasedSuccessfully)));
        }

        public void CoinsPurchasedSuccessfully ()
        {
            // Called only when a purchase succeeds.
            coinInventory.CountIfCoinsChanged();
        }

        public void ReturnClicked ()
        {
            menus.TransitionToPrevious();
        }
    }
}
