/*
 * Drives game scene components through the GameTest fixture and judges each rule by its visible
 * effects: texts, positions, callbacks, coin totals and the lines returned by Said. Tests move
 * time forward with session.Run. Said returns only what was logged since its previous call, so a
 * bare Said() call drops earlier output. Purchases and GameAnalytics keep static state, which
 * HostTest clears before each test.
 */
using System.Reflection;
using Game.Tracking;
using Lanravex.Ads.Interstitials;
using Lanravex.Data.Events;
using Lanravex.IAP;
using Lanravex.Levels.Core;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    public class SceneRuleTests : GameTest
    {
        [Fact]
        public void CoinInventorySlidesInCountsFromTheOldAmountAndSlidesOut()
        {
            var inventory = Scene.coinInventory;
            var rect = inventory.GetComponent<RectTransform>();
            Said();
            // Coins go from 50 to 80, and the inventory is told to animate the change.
            Scene.progress.AddCoins(30);
            inventory.AnimateIfCoinsChanged();
            session.Run(0.1f);
            // After 0.1 s the text still shows the old 50 and the panel sits near y 1000, with no
            // sound yet.
            Assert.Equal("50", inventory.amountText.text);
            Assert.InRange(rect.anchoredPosition.y, 995, 1005);
            Assert.DoesNotContain("Sound", Said());
            session.Run(0.3f);
            // By 0.4 s counting has begun with the coinIncrease sound and is halfway, at 65.
            Assert.Contains("Sound coinIncrease", Said());
            Assert.Equal("65", inventory.amountText.text);
            session.Run(1);
            Assert.Equal("80", inventory.amountText.text);
            // After 1.4 s the count has reached 80 and the panel rests at y 1100.
            Assert.Equal(1100, rect.anchoredPosition.y, 1);
            Scene.progress.AddCoins(-20);
            // CountIfCoinsChanged counts without moving the panel. The text starts at the old 80,
            // shows 70 after 0.2 s and 60 after 0.5 s, and a decrease plays no sound.
            inventory.CountIfCoinsChanged();
            Assert.Equal("80", inventory.amountText.text);
            session.Run(0.2f);
            Assert.Equal("70", inventory.amountText.text);
            session.Run(0.3f);
            Assert.Equal("60", inventory.amountText.text);
            Assert.DoesNotContain("Sound", Said());
        }

        [Fact]
        public void PurchasesCallBackSuccessOnlyForAPaidKnownProductOfAnInitializedStore()
        {
            var purchases = Scene.purchases;
            var pack = purchases.coinPurchases[0];
            string result = null;
            ResultCallbacks Callbacks() => ResultCallbacks.Of(() => result = "paid", () => result = "failed");
            // Before StoreStandIn.paying is set the purchase fails and coins stay at 50.
            purchases.InitiatePurchase(pack, Callbacks());
            Assert.Equal("failed", result);
            Assert.Equal(50, Coins);
            StoreStandIn.paying = true;
            purchases.InitiatePurchase(pack, Callbacks());
            Assert.Equal("paid", result);
            // A paid purchase of the first coin pack adds 100 coins and calls the success
            // callback.
            Assert.Equal(150, Coins);
            var unknown = ScriptableObject.CreateInstance<Purchase>();
            // Reflection sets the private sku to a product the store does not know, and the
            // purchase fails even while paying.
            typeof(Purchase).GetField("sku", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(unknown, "unknown");
            purchases.InitiatePurchase(unknown, Callbacks());
            Assert.Equal("failed", result);
            // Nulling the private static storeController makes purchases fail; result is reset
            // first, so the failed callback is shown to run again.
            typeof(Purchases).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            result = null;
            purchases.InitiatePurchase(pack, Callbacks());
            Assert.Equal("failed", result);
            // Neither failure changes the coin total of 150.
            Assert.Equal(150, Coins);
        }

        [Fact]
        public void AnalyticsReportFirstCompletionsWithTheTrackedTimeAndBrokenLevelsWithoutExtraMoves()
        {
            var analytics = Scene.levelManager.analytics;
            var level = LevelId.Of(1, 2);
            Said();
            analytics.LevelStarted(level, 0);
            analytics.LevelCompleted(level, 2);
            // restarts=2 comes from the second argument of LevelCompleted, and the time field
            // appears because LevelStarted came first.
            Assert.Equal("Analytics level_complete 2 restarts=2, time=0", Said().Trim());
            analytics.LevelCompleted(LevelId.Of(1, 3), 0);
            // Completing 1-3 with no LevelStarted call leaves out the time field.
            Assert.Equal("Analytics level_complete 3 restarts=0", Said().Trim());
            Scene.progress.SkipLevel(level);
            // Completing the skipped level again logs nothing, and neither does a broken report
            // with zero moves left; only the coin move appears.
            analytics.LevelCompleted(level, 0);
            analytics.ReportBrokenLevel(level, 0);
            analytics.CoinMove(level);
            Assert.Equal("Analytics coin_move 2 level_index=2", Said().Trim());
            // A broken report with moves left still logs nothing until the level is started again.
            analytics.ReportBrokenLevel(level, 2);
            Assert.Equal("", Said());
            analytics.LevelStarted(level, 1);
            analytics.ReportBrokenLevel(level, 2);
            Assert.Equal("Analytics level_broken 2 level_index=2, moves_left=2", Said().Trim());
            // On an editor platform a new GameAnalytics logs nothing, even for a first completion.
            Host.SetPlatform(RuntimePlatform.OSXEditor);
            var inEditor = new GameObject("Analytics").AddComponent<GameAnalytics>();
            inEditor.progress = Scene.progress;
            inEditor.LevelCompleted(LevelId.Of(1, 4), 0);
            Assert.Equal("", Said());
        }

        [Fact]
        public void AdMenuShowsAnAdEveryThirdTimeUnlessAdsAreRemoved()
        {
            var ad = Scene.menus.Get<AdMenu>();
            int calls = 0;
            // The first two transitions call back at once.
            ad.ConsiderTransition(CallbackOnce.of(() => calls++));
            ad.ConsiderTransition(CallbackOnce.of(() => calls++));
            Assert.Equal(2, calls);
            // The third opens AdMenu and holds its callback until the ad has played during the
            // next second.
            ad.ConsiderTransition(CallbackOnce.of(() => calls++));
            Assert.Equal("AdMenu", Menu);
            Assert.Equal(2, calls);
            session.Run(1);
            Assert.Contains("Ad video", Said());
            Assert.Equal(3, calls);
            Scene.progress.RemoveAds();
            // After RemoveAds a full cycle of three transitions all call back at once and show no
            // ad.
            for (int i = 0; i < 3; i++)
            {
                ad.ConsiderTransition(CallbackOnce.of(() => calls++));
            }
            Assert.Equal(6, calls);
            Assert.DoesNotContain("Ad video", Said());
        }
    }
}
