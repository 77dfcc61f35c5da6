using Game.Persistence;
using Game.UI.Common;
using Game.UI.Shop;
using Lanravex.UI.Core;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Coins
{
    /// <summary>
    /// Sits on a button whose click calls Clicked. With enough coins it spends them and fires
    /// the action; without, it opens the shop.
    /// </summary>
    public class CoinAction : MonoBehaviour
    {
        public Expenditure expenditure;
        public Progress progress;
        public CoinInventory coinInventory;
        public Menus menus;
        public UnityEvent action;

        public void Clicked()
        {
            if (progress.GetCoins() >= expenditure.coins)
            {
                progress.AddCoins(-expenditure.coins);
                // The counter is hidden outside the shop, so it slides in, counts and slides out.
                coinInventory.AnimateIfCoinsChanged();
                action.Invoke();
            }
            else
            {
                menus.Transition<ShopMenu>();
            }
        }
    }
}
