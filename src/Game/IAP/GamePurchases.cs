/*
 * Lists the store purchases for the Purchases base class and applies each completed or restored
 * purchase to saved progress. Consumables, which here are the coin packs and the sale pack, add
 * their amount in coins; the non-consumable turns ads off. Every change goes through Progress,
 * which saves it.
 */
using System.Collections.Generic;
using Game.Persistence;
using Lanravex.IAP;
using UnityEngine.Purchasing;

namespace Game.IAP
{
    /// <summary>
    /// Coin packs and the sale pack are consumables that add coins; removing ads is the
    /// non-consumable.
    /// </summary>
    public class GamePurchases : Purchases
    {
        public Progress progress;
        public Purchase[] coinPurchases;
        public Purchase salePurchase;
        public Purchase removeAdsPurchase;

        protected override List<Purchase> AllPurchases()
        {
            // A new list, so adding the sale and remove-ads entries leaves the inspector array
            // unchanged.
            List<Purchase> purchases = new List<Purchase>(coinPurchases);
            purchases.Add(salePurchase);
            purchases.Add(removeAdsPurchase);
            return purchases;
        }

        protected override void HandleSuccessfullyPurchasedOrRestored(Purchase purchase)
        {
            // Any other product type, such as a subscription, is ignored.
            if (purchase.GetPurchaseType() == ProductType.Consumable)
            {
                progress.AddCoins(purchase.GetAmount());
            }
            else if (purchase.GetPurchaseType() == ProductType.NonConsumable)
            {
                progress.RemoveAds();
            }
        }
    }
}
