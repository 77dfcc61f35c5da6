/*
 * Plays the game end to end through text commands: menus, moves, coins, hints, purchases,
 * settings, saving and analytics output. Every test starts from a fresh save with 50 coins, which
 * the figures trace. For example, completing level 1 adds 10, giving 60.
 */
using System.IO;
using Lanravex.Audio;
using Lanravex.Constants;
using Lanravex.Levels.Core;
using Lanravex.Loading;
using Lanravex.Settings;
using Lanravex.UI.State;
using Player;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    public class GameTests : GameTest
    {
        /// <summary>
        /// The starting board of level 3, used to confirm that undo and restart bring the board
        /// back.
        /// </summary>
        private const string LEVEL3 = "board:\n.G.\n.G.\n.N.\n.N.";

        [Fact]
        public void SplashLoadsTheGameSceneAndKeepsOneAppSettings()
        {
            Assert.Equal("WelcomeMenu", Menu);
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal(0.1f, Time.maximumDeltaTime);
            // Loading the splash scene again in the same process must still leave exactly one
            // AppSettings object.
            Host.Quit();
            Host.LoadScene(Scenes.SPLASH);
            Host.RunFrame(0.1f);
            Assert.Single(Host.Objects(), o => o.GetComponent<AppSettings>() != null);
            session.Run(1);
            Assert.Equal("WelcomeMenu", Menu);
            Assert.DoesNotContain(Host.Objects(), o => o.GetComponent<DelayedSceneLoader>() != null);
        }

        [Fact]
        public void PlayCompletesTheFirstLevelAndGoesToTheNext()
        {
            Do("click Play");
            Assert.Contains("Level 1", screen);
            Do("swipe 1 0 N", "swipe 1 1 N");
            Assert.Equal("LevelCompletedMenu", Menu);
            // 50 starting coins plus 10 for the level gives 60. The shown counter only reaches 60
            // after a one-second wait.
            Assert.Equal(60, Coins);
            Do("wait 1");
            Assert.Contains("+10 coins", screen);
            Assert.Contains("(shown 60)", screen);
            Do("click NextLevel");
            Assert.Contains("Level 2", screen);
            Assert.Equal(LevelId.Of(1, 2), Scene.progress.GetCurrentLevel());
        }

        [Fact]
        public void TutorialPointerForcesTheFirstLevelUntilItIsCompleted()
        {
            Do("click Play");
            Assert.Contains("pointer: 1,0,N", screen);
            Do("swipe 1 0 N", "click Restart");
            Assert.Equal("SkipLevelMenu", Menu);
            Do("click Restart", "swipe 1 0 E");
            // While the tutorial pointer is showing, a swipe other than the pointed one does
            // nothing: moves stay at 2 and the north-facing character has not turned.
            Assert.Contains("moves: 2\npointer: 1,0,N\nboard:\n.G.\n...\n.N.", screen);
            Solve(1);
            Do("click NextLevel", "click MainMenu", "click Level1", "swipe 1 0 E");
            Assert.DoesNotContain("pointer:", screen);
            // Once level 1 is completed, replaying it shows no pointer, and the same swipe turns
            // the character east.
            Assert.Contains("board:\n.G.\n...\n..E", screen);
        }

        [Fact]
        public void FallEndsInTheDeathMenuWhoseUndoReturnsToTheGame()
        {
            GoTo(4);
            Do("swipe 0 0 N", "swipe 0 1 N");
            Assert.Equal("DeathMenu", Menu);
            // moves_left=3 is reported after two moves. Undo gives one move back, which is why the
            // game then shows 4.
            Assert.Contains("Analytics level_broken 4 level_index=4, moves_left=3", Said());
            Do("click Undo");
            Assert.Equal("GameMenu", Menu);
            Assert.Contains("moves: 4", screen);
            Assert.Contains("board:\nG.#\n#..\nN.#\n...", screen);
        }

        [Fact]
        public void SwipesIntoACharacterOrAWallOnlyTurn()
        {
            GoTo(3);
            // Swiping a character into another character only turns it to face south. No move is
            // used and undo stays disabled.
            Do("swipe 1 1 S");
            Assert.Contains("(Undo disabled) (Restart disabled)", screen);
            Assert.Contains("moves: 4\nboard:\n.G.\n.G.\n.S.\n.N.", screen);
            GoTo(5);
            Do("swipe 2 0 N", "swipe 2 1 W");
            Assert.Contains("moves: 6\nboard:\nG..\n#.#\n.GW\nN..", screen);
        }

        [Fact]
        public void OutOfMovesOffersAnExtraMoveForCoinsOrTheShop()
        {
            GoTo(3);
            Do("swipe 1 1 W", "swipe 0 1 E", "swipe 1 1 W", "swipe 0 1 E");
            Assert.Equal("OutOfMovesMenu", Menu);
            // 50 - 40 leaves 10, and buying the extra move brings coins to 0, so its price here is
            // exactly 10.
            Scene.progress.AddCoins(-40);
            Do("click ExtraMove");
            Assert.Equal("GameMenu", Menu);
            Assert.Contains("moves: 1", screen);
            Assert.Equal(0, Coins);
            Assert.Contains("Analytics coin_move 3 level_index=3", Said());
            Do("swipe 1 1 N");
            Assert.Equal("OutOfMovesMenu", Menu);
            // With no coins left, the extra-move button opens the shop instead.
            Do("click ExtraMove");
            Assert.Equal("ShopMenu", Menu);
        }

        [Fact]
        public void UndoRestartAndSkipALevel()
        {
            GoTo(3);
            Do("swipe 1 1 N");
            Assert.Contains("board:\n.G.\n...\n...\n.N.", screen);
            Do("click Undo");
            Assert.Contains(LEVEL3, screen);
            Assert.Contains("moves: 4", screen);
            Assert.Contains("(Undo disabled) (Restart disabled)", screen);
            Do("swipe 1 1 N", "click Restart");
            Assert.Equal("SkipLevelMenu", Menu);
            Do("click Restart");
            Assert.Equal("GameMenu", Menu);
            Assert.Contains(LEVEL3, screen);
            for (int i = 0; i < 3; i++)
            {
                Do("swipe 1 1 N", "click Restart");
            }
            // After the restarts in the loop the skip menu is showing. Skip completes level 3 and
            // takes 30 coins, from 50 down to 20.
            Assert.Equal("SkipLevelMenu", Menu);
            Do("click Skip");
            Assert.Contains("Level 4", screen);
            Assert.Equal(20, Coins);
            Assert.True(Scene.progress.IsLevelCompleted(LevelId.Of(1, 3)));
            Assert.Contains("Analytics level_skip 3 menu=skip", Said());
        }

        [Fact]
        public void NextLevelPromptsForARatingThenASale()
        {
            GoTo(3);
            Solve(3);
            Do("click NextLevel");
            Assert.Equal("RateMenu", Menu);
            Do("click Rate");
            var said = Said();
            Assert.Contains("Analytics rate_yes 3 level_index=3", said);
            Assert.Contains("OpenURL market://details?id=com.example.lanravex", said);
            Assert.Contains("Level 4", screen);
            Do("pause", "resume");
            // 50 + 10 for level 3 + 50 for rating gives 110. The rating reward is paid only on
            // resume after the pause.
            Assert.Equal(110, Coins);
            Solve(4);
            Do("click NextLevel");
            Assert.Equal("SaleMenu", Menu);
            Assert.Contains("4 levels completed", screen);
            Do("click Decline");
            Assert.Contains("Level 5", screen);
        }

        [Fact]
        public void LastLevelShowsAllLevelsCompletedWithEarningsOnlyTheFirstTime()
        {
            GoTo(5);
            Solve(5);
            Assert.Equal("AllLevelsCompletedMenu", Menu);
            // The first completion of the last level pays 10, giving 60. The second completion
            // pays nothing, so coins stay 60.
            Assert.Contains("Sound allLevelsCompleted", Said());
            Assert.Contains("+10 coins", screen);
            Do("click Menu");
            Assert.Equal("MainMenu", Menu);
            Assert.Contains("Level5=COMPLETED", screen);
            Do("click Level5");
            Solve(5);
            Assert.Equal("AllLevelsCompletedMenu", Menu);
            Assert.DoesNotContain("+10 coins", screen);
            Assert.Equal(60, Coins);
        }

        [Fact]
        public void LevelSelectionUnlocksTheNextLevelForCoins()
        {
            Do("click Play", "click MainMenu");
            // Level 1 is open, level 2 can be bought, and level 3 is locked, so clicking Level3
            // leaves the main menu where it is.
            Assert.Contains("levels: Level1=UNLOCKED Level2=UNLOCKABLE Level3=LOCKED", screen);
            Do("click Level3");
            Assert.Equal("MainMenu", Menu);
            Do("click Level2");
            Assert.Contains("levels: Level1=COMPLETED Level2=UNLOCKED Level3=UNLOCKABLE", screen);
            // Unlocking level 2 costs 30 coins (50 to 20). It marks level 1 as completed and is
            // logged as a skip from the main menu.
            Assert.Equal(20, Coins);
            Assert.Contains("Analytics level_skip 1 menu=main", Said());
            Do("click Level3");
            // Level 3 is now unlockable, but 20 coins are not enough, so the shop opens.
            Assert.Equal("ShopMenu", Menu);
            Do("click Return", "click Level2");
            Assert.Equal("GameMenu", Menu);
            Assert.Contains("Level 2", screen);
            Assert.Equal(LevelId.Of(1, 2), Scene.progress.GetCurrentLevel());
        }

        [Fact]
        public void CoinAndVideoHintsPointAtTheNextMove()
        {
            GoTo(3);
            Do("click Hint", "click CoinHint");
            // The coin hint costs 20 (50 to 30) and points at the next move. The hint button is
            // hidden while the pointer shows.
            Assert.Equal(30, Coins);
            Assert.Contains("pointer: 1,1,N", screen);
            Assert.DoesNotContain("[Hint]", screen);
            Do("swipe 1 0 N");
            // A swipe that differs from the pointer is ignored, and the board stays at its start.
            Assert.Contains(LEVEL3, screen);
            Do("swipe 1 1 N");
            Assert.Contains("attention arrow", screen);
            Do("swipe 1 0 N", "click Undo", "click Hint");
            Assert.DoesNotContain("attention arrow", screen);
            Do("click VideoHint");
            Assert.Contains("pointer: 1,0,N", screen);
            // One video hint has been used and one remains, which the next VideoHint click spends.
            Assert.Equal(1, Scene.progress.videoHints.Remaining());
            var said = Said();
            Assert.Contains("Analytics coin_hint 3 level_index=3", said);
            Assert.Contains("Ad rewardedVideo", said);
            Assert.Contains("Analytics video_hint 3 level_index=3", said);
            Do("swipe 1 0 N", "click Hint", "click VideoHint", "swipe 1 1 N");
            Assert.Equal(0, Scene.progress.videoHints.Remaining());
            Said();
            Do("click Hint", "click VideoHint");
            // With no video hints left, no ad is played and no pointer appears.
            Assert.DoesNotContain("Ad ", Said());
            Assert.DoesNotContain("pointer:", screen);
        }

        [Fact]
        public void HintTutorialTurnsItsPagesWithTheMovesOfItsLevel()
        {
            Do("click Play");
            Solve(1);
            Do("click NextLevel");
            Assert.Contains("Stuck? The hint button shows the next move.", screen);
            Do("back", "swipe 0 0 E");
            Assert.Equal("GameMenu", Menu);
            // The hint tutorial covers the board, so the swipe is ignored and the move count stays
            // 4.
            Assert.Contains("the board is covered by HintTutorial", screen);
            Assert.Contains("moves: 4", screen);
            Do("click Hint");
            // The tutorial's hint is free, so coins stay at 60.
            Assert.Equal(60, Coins);
            Assert.Contains("pointer: 0,0,E", screen);
            Assert.DoesNotContain("Stuck?", screen);
            Do("swipe 0 0 E");
            Assert.Contains("Hints cost coins or a video; this one is free.", screen);
            Do("click Hint", "swipe 1 0 N");
            Assert.Contains("Tap the hint button, then follow the pointer.", screen);
            Do("click Hint", "swipe 1 1 N");
            Assert.Equal("HintTutorialCompletedMenu", Menu);
            Do("click Ok");
            Assert.DoesNotContain("Tap the hint", screen);
            Do("back");
            Assert.Equal("MainMenu", Menu);
            Do("click Resume", "swipe 1 2 W");
            // Resuming after leaving through back keeps the level's state, and one more swipe
            // finishes it.
            Assert.Equal("LevelCompletedMenu", Menu);
        }

        [Fact]
        public void RateAndFacebookRewardOnceOnReturnAndTheirButtonsGo()
        {
            Do("click Play", "click MainMenu", "click Rate");
            Assert.Contains("OpenURL market://details?id=com.example.lanravex", Said());
            Assert.Equal(50, Coins);
            Do("pause", "resume");
            // The rating reward of 50 is paid on resume after the link was opened.
            Assert.Equal(100, Coins);
            Do("click Facebook");
            Assert.Contains("OpenURL https://www.facebook.com/", Said());
            Do("pause", "resume", "click Rate", "pause", "resume");
            // The second link pays 50 more, giving 150. The second Rate click pays nothing.
            Assert.Equal(150, Coins);
            Reload();
            Do("click Play", "click MainMenu");
            // After reload, both rewarded link buttons stay hidden and only the shop button
            // remains.
            Assert.DoesNotContain("[Rate]", screen);
            Assert.DoesNotContain("[Facebook]", screen);
            Assert.Contains("[Shop]", screen);
        }

        [Fact]
        public void ShopPurchasePaysOnlyWhenTheStorePays()
        {
            Do("click Play", "click MainMenu", "click Shop", "click Coins100");
            // While the paying flag is off, the purchase is not completed: the menu and the 50
            // coins stay as they were.
            Assert.Equal("ShopMenu", Menu);
            Assert.Equal(50, Coins);
            StoreStandIn.paying = true;
            Do("click Coins100");
            Assert.Equal(150, Coins);
            Assert.Contains("(shown 150)", screen);
            Do("click RemoveAds");
            Assert.True(Scene.progress.HaveAdsBeenRemoved());
            Do("click Return");
            Assert.Equal("MainMenu", Menu);
        }

        [Fact]
        public void SalePurchaseAddsItsCoinsAndGoesToTheNextLevel()
        {
            GoTo(4);
            Solve(4);
            Do("click NextLevel", "click Purchase");
            Assert.Equal("SaleMenu", Menu);
            Assert.Equal(60, Coins);
            StoreStandIn.paying = true;
            Do("click Purchase");
            // 60 coins plus the sale's 300 gives 360.
            Assert.Equal(360, Coins);
            Assert.Contains("Level 5", screen);
        }

        [Fact]
        public void SettingsTogglesAndLanguageApplyAndAreKept()
        {
            Do("click Play", "click MainMenu", "click Settings", "click ToggleFx", "click ToggleMusic");
            var indicator = Scene.Find("ToggleFx").GetComponent<ColorEnabledIndicator>();
            Assert.Equal(indicator.disabledColor, indicator.graphic.color);
            // The default of 1 is passed, so reading 0 shows the setting was written.
            Assert.Equal(0, PlayerPrefs.GetInt(PrefConstants.KEY_AUDIO_FX_ENABLED, 1));
            Do("click Language", "click sv");
            Assert.Contains("Svenska*", screen);
            Assert.DoesNotContain("English*", screen);
            Do("click Return", "click Return", "click Resume");
            Assert.Contains("Nivå 1", screen);
            Reload();
            Said();
            Do("click Play", "swipe 1 0 N");
            Assert.Contains("Nivå 1", screen);
            // After reload, effects stay off, so no Sound line is written, and the music source is
            // still muted.
            Assert.DoesNotContain("Sound", Said());
            Assert.True(Scene.root.GetComponentInChildren<Music>().GetComponent<AudioSource>().mute);
        }

        [Fact]
        public void BackKeyPressesTheBackButtonOfTheCurrentMenu()
        {
            Do("click Play", "back");
            Assert.Equal("MainMenu", Menu);
            // Back on the main menu stays on the main menu.
            Do("back");
            Assert.Equal("MainMenu", Menu);
            Do("click Settings", "back");
            Assert.Equal("MainMenu", Menu);
            Do("click Shop", "back");
            Assert.Equal("MainMenu", Menu);
        }

        [Fact]
        public void ProgressIsSavedAndLoadedFromTheBackupWhenDamaged()
        {
            Do("click Play");
            Solve(1);
            Do("click NextLevel");
            // Spending a video hint before reload shows that the hint count is saved too.
            Scene.progress.Consume(Scene.progress.videoHints);
            Reload();
            Assert.Equal(60, Coins);
            Assert.Equal(1, Scene.progress.videoHints.Remaining());
            // Three bytes overwrite the save file. The reload must then restore coins and level
            // progress from the backup.
            File.WriteAllBytes(Path.Combine(dir, "progress.dat"), new byte[] { 1, 2, 3 });
            Reload();
            Assert.Equal(60, Coins);
            Do("click Play");
            Assert.Contains("Level 2", screen);
            Assert.True(Scene.progress.IsLevelCompleted(LevelId.Of(1, 1)));
        }

        [Fact]
        public void AnalyticsReportOnlyTheFirstCompletionOfALevel()
        {
            Do("click Play");
            Solve(1);
            Assert.Contains("Analytics level_complete 1 restarts=0, time=", Said());
            Do("click NextLevel", "click MainMenu", "click Level1");
            Solve(1);
            Assert.Equal("LevelCompletedMenu", Menu);
            // Replaying a completed level sends no second level_complete event.
            Assert.DoesNotContain("level_complete", Said());
        }
    }
}
