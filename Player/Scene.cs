/*
 * Builds the whole game scene in code under one inactive root. It creates each object, sets the
 * values a component would normally get in the inspector, and wires buttons to menu handlers. It
 * then fills every still-null public field by type from a fixed list of shared services, and only
 * after that activates the root. Unity does not wake components on an inactive object, so nothing
 * starts while half configured. Menus go under the Menus object through AddMenu, and reusable
 * templates go under the inactive Prefabs child. Session reads the public fields to drive and
 * print the game.
 */
using System.Linq;
using System.Reflection;
using Game.Assets;
using Game.Audio;
using Game.Characters;
using Game.Coins;
using Game.Guidance;
using Game.IAP;
using Game.Levels;
using Game.Persistence;
using Game.Slots;
using Game.Tracking;
using Game.UI.AllLevelsCompleted;
using Game.UI.Common;
using Game.UI.Death;
using Game.UI.Game;
using Game.UI.HintTutorialCompleted;
using Game.UI.LanguageSelect;
using Game.UI.LevelCompleted;
using Game.UI.Main;
using Game.UI.OutOfMoves;
using Game.UI.Rate;
using Game.UI.Sale;
using Game.UI.Settings;
using Game.UI.Shop;
using Game.UI.SkipLevel;
using Game.UI.Welcome;
using Game.Undos;
using Lanravex.Ads.Interstitials;
using Lanravex.Ads.Rewarded;
using Lanravex.Animation;
using Lanravex.Assets.Texts.Components;
using Lanravex.Audio;
using Lanravex.Constants;
using Lanravex.Data.Core;
using Lanravex.Debugging;
using Lanravex.Device;
using Lanravex.Externals;
using Lanravex.IAP;
using Lanravex.Items;
using Lanravex.Levels.Core;
using Lanravex.Levels.Selector;
using Lanravex.Particles;
using Lanravex.UI.Core;
using Lanravex.UI.Positioning;
using Lanravex.UI.Scroll;
using Lanravex.UI.State;
using Lanravex.Utilities.Core;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using static Player.Scenes;

namespace Player
{
    /// <summary>
    /// The game scene: built under an inactive root with its inspector values, then activated. A
    /// public field left empty gets the scene's one object of its type (progress, menus, ...).
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Parent of every object built here; it stays inactive until the constructor's last step.
        /// </summary>
        public readonly GameObject root;
        public readonly Progress progress;
        public readonly GamePurchases purchases;
        public readonly LevelManager levelManager;
        public readonly Pointers pointers;
        public readonly InputPlane inputPlane;
        public readonly Menus menus;
        public readonly GameMenu gameMenu;
        public readonly HintTutorial hintTutorial;
        public readonly CoinInventory coinInventory;
        public readonly GameObject levelSelector;

        /// <summary>
        /// Inactive holder for templates such as slots, characters, level buttons and particles.
        /// Its own inactive flag survives the root's activation, so the templates themselves never
        /// run.
        /// </summary>
        private readonly Transform prefabs;

        public Scene()
        {
            root = new GameObject(GAME);
            // Everything added below stays asleep until the fields are set and the reflective
            // injection at the end has run.
            root.SetActive(false);
            Transform r = root.transform;
            prefabs = Go("Prefabs", r);
            prefabs.gameObject.SetActive(false);

            progress = Add<Progress>("Progress", r);
            // Video hints are a regenerating item: at most 2 are stored, and one comes back every
            // 600 seconds.
            progress.videoHints = Asset<RegeneratingItem>("VideoHints");
            progress.videoHints.capacity = 2;
            progress.videoHints.regenerationIntervalSeconds = 600;
            // An IntegerAsset rather than a plain int, so the "+10 coins" texts below read the
            // same value (10) the progress uses.
            progress.levelReward = Int(10);
            progress.startingCoins = 50;
            Add<DebugOptions>("Debug Options", r).gameObject.tag = LanravexTags.DEBUG_OPTIONS;

            GameFx fx = Add<GameFx>("Fx", r);
            fx.characterSelected = AudioClip.Create("characterSelected");
            fx.allLevelsCompleted = AudioClip.Create("allLevelsCompleted");
            fx.coinIncrease = AudioClip.Create("coinIncrease");
            fx.hint = AudioClip.Create("hint");
            fx.button = AudioClip.Create("button");
            Music music = Add<Music>("Music", r);
            music.GetComponent<AudioSource>().clip = AudioClip.Create("music");

            External external = Add<External>("External", r);
            external.androidId = "com.example.lanravex";
            external.iosId = "1000000000";
            external.websiteUrl = "https://www.example.com";
            external.privacyPolicyUrl = "https://www.example.com/privacy";
            GameAnalytics analytics = Add<GameAnalytics>("Analytics", r);
            RewardedVideo video = Add<RewardedVideo>("RewardedVideo", r);
            video.placementId = "rewardedVideo";

            purchases = Add<GamePurchases>("Purchases", r);
            // Order matters: the shop's Coins100 and Coins500 buttons index this array as 0 and 1.
            purchases.coinPurchases = new[] { Buy("coins_100", 100), Buy("coins_500", 500) };
            purchases.salePurchase = Buy("sale_pack", 300);
            // A coin count of 0 makes Buy create a non-consumable with no amount.
            purchases.removeAdsPurchase = Buy("remove_ads", 0);
            // The spinner loader sits under the purchases object and is created inactive.
            purchases.loader = Add<Loader>("Loader", purchases);
            purchases.loader.curve = Curve(0.2f);
            purchases.loader.children = new Graphic[] { Add<Image>("Spinner", purchases.loader) };
            purchases.loader.gameObject.SetActive(false);

            ThemeSelector themes = Add<ThemeSelector>("Themes", r);
            themes.themes = new[] { MakeTheme(new Color(0.2f, 0.6f, 1)), MakeTheme(new Color(1, 0.5f, 0.2f)) };
            themes.levelsPerTheme = 3;

            levelManager = Add<LevelManager>("Level", r);
            // LevelMovement, InputManager, UndoManager and Pointers share the LevelManager's
            // GameObject, so they can be reached from it with GetComponent.
            Add<LevelMovement>(levelManager);
            InputManager input = Add<InputManager>(levelManager);
            UndoManager undo = Add<UndoManager>(levelManager);
            pointers = Add<Pointers>(levelManager);
            inputPlane = Add<InputPlane>("InputPlane", r);
            Add<BackgroundScaler>("Background", r).backgroundHeight = 10;

            // The canvas gets a RectTransform, so all menus and the coin inventory are laid out as
            // UI.
            Transform canvas = Go("Canvas", r, true);
            menus = Add<Menus>("Menus", canvas);
            // 1080×1920 matches the screen size Session gives the host.
            Add<RectTransform>(menus).sizeDelta = new Vector2(1080, 1920);
            coinInventory = Add<CoinInventory>("CoinInventory", canvas);
            Add<RectTransform>(coinInventory).anchoredPosition = new Vector2(0, 900);
            coinInventory.amountText = Txt("Amount", coinInventory, "");
            coinInventory.inCurve = Curve(0.2f);
            coinInventory.countCurve = Curve(0.4f);
            coinInventory.outCurve = Curve(0.2f);
            coinInventory.ySpan = new Span(1100, 1100);

            menus.veil = Add<Image>("Veil", menus);
            menus.veilColor = new Color(0, 0, 0, 0.6f);
            menus.defaultTransition = Asset<MenuTransitionDefinition>("Slide");
            // Change applies POSITION only to x and as scaled positions. The origin menu moves
            // from 0 to -1 and the destination from 1 to 0, so menus slide sideways.
            menus.defaultTransition.origin = Change(TransformationType.POSITION, 0, -1);
            menus.defaultTransition.destination = Change(TransformationType.POSITION, 1, 0);
            MenuTransitionDefinition popUp = Asset<MenuTransitionDefinition>("PopUp");
            // An empty origin leaves the menu underneath untouched, while the popped-up menu
            // scales on all axes from 0 to 1.
            popUp.origin = new TransformationsDefinition();
            popUp.destination = Change(TransformationType.SCALE, 0, 1);

            WelcomeMenu welcome = AddMenu<WelcomeMenu>("Swipe each character onto a goal.");
            // The welcome menu is the one on screen when the scene activates.
            menus.currentMenu = welcome;
            Btn("Play", welcome, welcome.PlayClicked);

            // A null title adds no Title text; the level number comes from the localized
            // "level_number" text instead.
            GameMenu game = gameMenu = AddMenu<GameMenu>(null);
            game.currentLevel = Localized("Level", game, "level_number");
            // MovesLeft sits on the same object as its Text.
            game.movesLeft = Add<MovesLeft>(Txt("MovesLeft", game, ""));
            game.movesLeft.rotationCurve = AnimationCurve.Linear(0, 0, 1, 1);
            // Each change of the count makes the text dip to 0.6 scale halfway through and return
            // to 1 over 0.3 seconds.
            game.movesLeft.scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 0.6f), new Keyframe(1, 1));
            game.movesLeft.duration = 0.3f;
            game.undoButton = Add<DisableableButton>(Btn("Undo", game, game.UndoTriggered));
            game.restartButton = Add<DisableableButton>(Btn("Restart", game, game.RestartClicked));
            game.optionalBackButton = Btn("MainMenu", game, game.MainMenuClicked);
            HintPanel hintPanel = game.hintPanel = Add<HintPanel>("HintPanel", game);
            // Hidden leaves the button at zero scale and disabled, and Session treats zero x-scale
            // as not on screen. So the hint button is neither printed nor clickable until
            // something scales it up.
            hintPanel.hintButton = Hidden(Btn("Hint", hintPanel, game.HintClicked));
            hintPanel.attentionArrowPrefab = Arrow("AttentionArrow", prefabs).gameObject;
            Add<RemoveAnimation>(hintPanel.attentionArrowPrefab.transform).curve = Curve(0.2f);
            HintChoices choices = hintPanel.hintChoices = Add<HintChoices>("HintChoices", hintPanel);
            // Btn gets no action so the hint is not triggered directly. Coin routes the click
            // through a CoinAction holding a 20-coin Expenditure, with CoinHintTriggered as its
            // listener.
            Button coinHint = Btn("CoinHint", choices, null);
            Coin(coinHint, Cost(20), game.CoinHintTriggered);
            choices.coinButton = Hidden(coinHint);
            choices.videoButton = Hidden(Btn("VideoHint", choices, game.VideoHintClicked));
            // The timer is a child of the video button and shares the videoHints item with
            // Progress. Its highlight scales from 1 up to 1.3 and back, following UpAndDown.
            RegenerationTimer timer = choices.videoHintTimer = Add<RegenerationTimer>("VideoHintTimer", choices.videoButton);
            timer.item = progress.videoHints;
            timer.highlightTransformationsDefinition = Change(TransformationType.SCALE, 1, 1.3f, UpAndDown());
            // One HintTutorial is shared through four references: the game menu, the hint panel,
            // this Scene (for Session's covered-board check) and the local.
            HintTutorial tutorial = hintTutorial = game.hintTutorial = hintPanel.hintTutorial = Add<HintTutorial>("HintTutorial", game);
            tutorial.tutorialLevelId = LevelId.Of(1, 2);
            tutorial.veil = Add<Image>("Veil", tutorial).gameObject;
            // The veil fades once from alpha 0 to 0.6 with ease-in-out, because Animate picks that
            // curve when loops is 1.
            Animate(tutorial.veil, LoopableAnimation.Property.ALPHA, new Span(0, 0.6f), 1);
            string[] pages =
            {
                "Stuck? The hint button shows the next move.",
                "Hints cost coins or a video; this one is free.",
                "Tap the hint button, then follow the pointer."
            };
            // Each page is a GameObjects holding one text named Page1 to Page3; the lambda's index
            // is zero-based, hence the +1.
            tutorial.textsPerPage = pages.Select((text, i) => new GameObjects { values = new[] { Txt("Page" + (i + 1), tutorial, text).gameObject } }).ToArray();
            tutorial.arrow = Arrow("Arrow", tutorial.transform).gameObject;

            MainMenu main = AddMenu<MainMenu>("Lanravex");
            // With the `true` flag GetComponentInChildren also searches inactive objects, and it
            // finds the Title text AddMenu just created. That title's y becomes 800 or 700
            // depending on the screen aspect against 0.6.
            AspectDependentY titleY = Add<AspectDependentY>(main.GetComponentInChildren<Text>(true));
            titleY.aspectThreshold = 0.6f;
            titleY.tallerValue = 800;
            titleY.widerValue = 700;
            // The rate menu reuses this same 50-coin asset, so both menus grant the same reward.
            main.rewardAmount = Int(50);
            Btn("Resume", main, main.ResumeClicked);
            Add<DestroyIfGameRated>(Btn("Rate", main, main.RateClicked));
            Add<DestroyIfFacebookPageVisited>(Btn("Facebook", main, main.FacebookClicked));
            Btn("Shop", main, main.ShopClicked);
            Btn("Settings", main, main.SettingsClicked);
            // Outside MainMenu: it refreshes the buttons before it is shown, and the customizer's
            // GetComponentInChildren<Text> finds nothing under an inactive menu.
            DynamicScroll scroll = main.levelSelector = Add<DynamicScroll>("LevelSelector", canvas);
            levelSelector = scroll.gameObject;
            // The instantiator, the scroll and the customizer all sit on the LevelSelector object;
            // buttons are created as children of Content.
            LevelButtonInstantiator buttons = main.levelButtonInstantiator = Add<LevelButtonInstantiator>(scroll);
            scroll.itemInstantiator = buttons;
            scroll.itemHeight = 150;
            scroll.scrollCurve = Curve(0.3f);
            buttons.parent = Go("Content", scroll.transform).gameObject;
            buttons.callbackMenu = main;
            GameLevelButtonCustomizer customizer = Add<GameLevelButtonCustomizer>(scroll);
            buttons.customizer = customizer;
            // The customizer holds a 30-coin Expenditure. The unlockable button template's
            // CoinAction is built with a null cost.
            customizer.expenditure = Cost(30);
            customizer.completedBackgroundColorMultiplier = new Color(0.8f, 0.8f, 0.8f);
            customizer.unlockedBackgroundColor = Color.white;
            customizer.unlockedEdgeColorMultiplier = new Color(0.9f, 0.9f, 0.9f);
            customizer.lockedBackgroundColor = new Color(0.5f, 0.5f, 0.5f);
            customizer.lockedTextColor = new Color(0.3f, 0.3f, 0.3f);
            customizer.unlockableBackgroundColor = new Color(1, 0.85f, 0.3f);
            customizer.currentEdgeColor = new Color(1, 0.3f, 0.3f);
            customizer.pressedBackgroundColor = Color.black;
            customizer.pressedBackgroundColorIntensity = 0.3f;
            // One template per level state, each named LevelButton plus the state name, e.g.
            // LevelButtonLOCKED.
            buttons.levelStatePrefabs = new[] { LevelState.COMPLETED, LevelState.UNLOCKED, LevelState.UNLOCKABLE, LevelState.LOCKED }
                .Select(state => new LevelStatePrefab { state = state, prefab = LevelButtonPrefab(state) }).ToArray();

            SettingsMenu settings = AddMenu<SettingsMenu>("Settings");
            // Each indicator follows the enabled state of the fx or music component. Session
            // prints "on" or "off" by comparing the indicator's color with enabledColor.
            settings.enabledIndicators = new[]
            {
                Indicator(Btn("ToggleFx", settings, settings.ToggleFxClicked), fx),
                Indicator(Btn("ToggleMusic", settings, settings.ToggleMusicClicked), music)
            };
            Btn("Language", settings, settings.LanguageClicked);
            Btn("Website", settings, settings.WebsiteClicked);
            Btn("PrivacyPolicy", settings, settings.PrivacyPolicyClicked);
            // The restore-purchases button is limited to iPhone and macOS players.
            Add<PlatformSpecific>(Btn("RestorePurchases", settings, settings.RestorePurchasesClicked)).platforms =
                new[] { RuntimePlatform.IPhonePlayer, RuntimePlatform.OSXPlayer };
            settings.optionalBackButton = Btn("Return", settings, settings.ReturnClicked);

            LanguageMenu languages = AddMenu<LanguageMenu>("Language");
            // Adds one button per LanguageEnum value, named after that language's name.
            foreach (LanguageEnum language in System.Enum.GetValues(typeof(LanguageEnum)))
            {
                // The variable is declared before Btn because the click lambda captures it, and it
                // is only assigned once Btn has returned. Each pass of the loop has its own
                // variable, so every button reports itself.
                LanguageButton languageButton = null;
                languageButton = Add<LanguageButton>(Btn(Language.ForEnum(language).name, languages, () => languages.LanguageSelected(languageButton)));
                languageButton.language = language;
                languageButton.selectedMarker = Go("Selected", languageButton.transform).gameObject;
            }
            languages.optionalBackButton = Btn("Return", languages, languages.ReturnClicked);

            ShopMenu shop = AddMenu<ShopMenu>("Shop");
            // The shop's buttons rely on this order: coinPurchases[0] is the 100-coin pack and [1]
            // the 500-coin pack.
            Btn("Coins100", shop, () => shop.PurchaseCoinsClicked(purchases.coinPurchases[0]));
            Btn("Coins500", shop, () => shop.PurchaseCoinsClicked(purchases.coinPurchases[1]));
            Btn("RemoveAds", shop, () => shop.PurchaseCoinsClicked(purchases.removeAdsPurchase));
            shop.optionalBackButton = Btn("Return", shop, shop.ReturnClicked);

            LevelCompletedMenu completed = AddMenu<LevelCompletedMenu>(null);
            completed.levelCompletedCompliment = Add<SeriesText>("Compliment", completed);
            completed.levelCompletedCompliment.keys = new[] { "compliment_1", "compliment_2", "compliment_3" };
            // The string is built once here, e.g. "+10 coins"; changing the asset later does not
            // update it.
            completed.earnedCoins = Txt("EarnedCoins", completed, "+" + progress.levelReward.value + " coins").gameObject;
            // Coins fly from the earned-coins text to the coin inventory.
            completed.coinFlow = Flow(completed, completed.earnedCoins);
            Btn("NextLevel", completed, completed.NextLevelClicked);

            AllLevelsCompletedMenu all = AddMenu<AllLevelsCompletedMenu>("All levels completed!");
            all.earnedCoins = Txt("EarnedCoins", all, "+" + progress.levelReward.value + " coins").gameObject;
            // The first Text found is the menu's title. It sits at y 300 while the earned-coins
            // object is active and at 200 otherwise.
            DependentPosition dependent = Add<DependentPosition>(all.GetComponentInChildren<Text>(true));
            dependent.dependency = all.earnedCoins;
            dependent.yWhenActive = 300;
            dependent.yWhenInactive = 200;
            all.dependents = new[] { dependent };
            all.coinFlow = Flow(all, all.earnedCoins);
            all.optionalBackButton = Btn("Menu", all, all.MenuClicked);

            OutOfMovesMenu outOfMoves = AddMenu<OutOfMovesMenu>("Out of moves");
            Btn("Undo", outOfMoves, outOfMoves.UndoTriggered);
            Btn("Restart", outOfMoves, outOfMoves.RestartClicked);
            // The extra move costs 10 coins and, like the hint, goes only through CoinAction.
            Coin(Btn("ExtraMove", outOfMoves, null), Cost(10), outOfMoves.ExtraMoveTriggered);

            DeathMenu death = AddMenu<DeathMenu>("The character fell off the board");
            Btn("Undo", death, death.UndoTriggered);
            Btn("Restart", death, death.RestartClicked);

            SkipLevelMenu skip = AddMenu<SkipLevelMenu>("Skip this level?");
            // The skip offer waits for 3 restarts.
            skip.restartsBeforeDisplaying = 3;
            Btn("Restart", skip, skip.RestartClicked);
            Coin(Btn("Skip", skip, null), Cost(30), skip.SkipTriggered);

            RateMenu rate = AddMenu<RateMenu>("Enjoying the game? Rate it for 50 coins.");
            // The rate prompt is tied to level (1,3) and the sale to level (1,4).
            rate.showAfterLevels = new[] { LevelId.Of(1, 3) };
            rate.rewardAmount = main.rewardAmount;
            Btn("Rate", rate, rate.RateClicked);
            rate.optionalBackButton = Btn("Decline", rate, rate.DeclineClicked);

            SaleMenu sale = AddMenu<SaleMenu>("Special offer: 300 coins");
            sale.purchase = purchases.salePurchase;
            sale.showAfterLevels = new[] { LevelId.Of(1, 4) };
            sale.levelsCompletedText = Localized("LevelsCompleted", sale, "levels_completed");
            Btn("Purchase", sale, sale.PurchaseClicked);
            sale.optionalBackButton = Btn("Decline", sale, sale.DeclineClicked);

            HintTutorialCompletedMenu tutorialCompleted = AddMenu<HintTutorialCompletedMenu>("You know how hints work now.");
            tutorialCompleted.optionalBackButton = Btn("Ok", tutorialCompleted, tutorialCompleted.OkClicked);

            AdMenu ad = AddMenu<AdMenu>("Advertisement");
            ad.placementId = "video";
            ad.levelsBetweenAds = 3;

            // These seven menus open as pop-ups. Each gets the veil flag and a reversible custom
            // transition using popUp, while every other menu keeps the default slide.
            menus.customTransitions = new Menu[] { outOfMoves, death, skip, rate, sale, tutorialCompleted, ad }.Select(menu =>
            {
                menu.veil = true;
                return new CustomTransitionDefinition { destination = menu, reverseEnabled = true, transition = popUp };
            }).ToArray();

            // Templates stay under the inactive Prefabs object; the slot template carries its own
            // Platform renderer child.
            levelManager.slotPrefab = Add<Slot>("Slot", prefabs).gameObject;
            Add<MeshRenderer>("Platform", levelManager.slotPrefab.transform);
            levelManager.characterPrefab = Add<Character>("Character", prefabs).gameObject;
            levelManager.wallPrefab = Add<MeshRenderer>("Wall", prefabs).gameObject;
            levelManager.board = Go("Board", levelManager.transform).gameObject;
            levelManager.characters = Go("Characters", levelManager.transform).gameObject;
            levelManager.gameMenu = game;
            pointers.pointerPrefab = Add<MeshRenderer>("Pointer", prefabs).gameObject;
            // The selection marker shrinks from 1 to 0 in 0.15 seconds, waits to be started, and
            // then destroys its object.
            input.selectionPrefab = Shrink("Selection", false, 0.15f);
            input.gameMenu = game;
            input.downDistanceThreshold = 0.5f;
            input.moveDistanceThreshold = 0.5f;
            input.upDistanceThreshold = 0.3f;
            undo.movesLeft = game.movesLeft;
            undo.gameMenu = game;
            // The undo effect starts shrinking as soon as it is active and removes itself after
            // 0.3 seconds.
            undo.particleEffect = Shrink("UndoEffect", true, 0.3f);

            // Order matters: FirstOrDefault takes the first service whose type fits. A null public
            // field declared as MonoBehaviour would therefore get progress. A field of any other
            // type gets null written back.
            object[] services = { progress, fx, music, external, analytics, video, purchases, themes, levelManager, input, undo, pointers, menus, coinInventory };
            foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>(true))
            {
                // Only public instance fields still null are filled, so anything assigned above,
                // such as levelManager.gameMenu, is kept. The `true` flag also reaches components
                // under inactive objects, including the templates.
                foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(it => it.GetValue(behaviour) == null))
                {
                    field.SetValue(behaviour, services.FirstOrDefault(field.FieldType.IsInstanceOfType));
                }
            }
            // Activating last wakes every component with its references already in place.
            root.SetActive(true);
        }

        public GameObject Find(string name)
        {
            // Searches inactive objects too and returns the first name match or null. Names such
            // as Undo, Restart and Veil occur several times, so the first one in hierarchy order
            // wins.
            return root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
        }

        private T AddMenu<T>(string title) where T : Menu
        {
            // Each menu is a child of Menus named after its type, e.g. "SettingsMenu".
            T menu = Add<T>(typeof(T).Name, menus);
            if (title != null)
            {
                Txt("Title", menu, title);
            }
            return menu;
        }

        private static Purchase Buy(string sku, int coins)
        {
            // The fields are set by reflection, which also reaches non-public fields. A positive
            // count gives a consumable with an amount; 0 gives a non-consumable with a null
            // amount.
            Purchase purchase = Asset<Purchase>(sku);
            Set(purchase, "sku", sku);
            Set(purchase, "purchaseType", coins > 0 ? ProductType.Consumable : ProductType.NonConsumable);
            Set(purchase, "amount", coins > 0 ? Int(coins) : null);
            return purchase;
        }

        private static Theme MakeTheme(Color color)
        {
            // Every theme is a separate asset, all named "Theme", and differs only in its level
            // button color.
            Theme theme = Asset<Theme>("Theme");
            theme.levelButtonColor = color;
            return theme;
        }

        private static LocalizedTemplateText Localized(string name, Component parent, string key)
        {
            LocalizedTemplateText text = Add<LocalizedTemplateText>(name, parent);
            text.key = key;
            return text;
        }

        private static TransitionButton Hidden(Button button)
        {
            // The TransitionButton sits on the button's own object. The button starts disabled at
            // zero scale, so it stays off screen until shown.
            TransitionButton transitionButton = Add<TransitionButton>(button);
            transitionButton.curve = Curve(0.2f);
            transitionButton.GetComponent<DisableableButton>().SetEnabled(false);
            button.transform.localScale = Vector3.zero;
            return transitionButton;
        }

        private static void Animate(GameObject target, LoopableAnimation.Property property, Span values, int loops)
        {
            LoopableAnimation animation = target.AddComponent<LoopableAnimation>();
            animation.property = property;
            animation.values = values;
            // Every animation lasts 0.4 seconds. One loop uses ease-in-out; any other count, 0
            // included, uses UpAndDown.
            animation.curve = Loop(0.4f, loops, loops == 1 ? AnimationCurve.EaseInOut(0, 0, 1, 1) : UpAndDown());
        }

        private static Image Arrow(string name, Transform parent)
        {
            Image arrow = Add<Image>(name, parent);
            // The arrow scales from 0 to 1 once, and its y position moves between 0 and 20 on the
            // up-and-down curve.
            Animate(arrow.gameObject, LoopableAnimation.Property.SCALE, new Span(0, 1), 1);
            Animate(arrow.gameObject, LoopableAnimation.Property.POSITION_Y, new Span(0, 20), 0);
            return arrow;
        }

        private static ColorEnabledIndicator Indicator(Button button, Enableable enableable)
        {
            // Both the indicator and its Image go on the button's own object.
            ColorEnabledIndicator indicator = Add<ColorEnabledIndicator>(button);
            indicator.enableable = enableable;
            indicator.graphic = Add<Image>(button);
            indicator.enabledColor = new Color(0.3f, 0.9f, 0.3f);
            indicator.disabledColor = new Color(0.5f, 0.5f, 0.5f);
            return indicator;
        }

        private GameObject Shrink(string name, bool playOnStart, float duration)
        {
            // Every call makes a new template under Prefabs, shrinking from scale 1 to 0 over the
            // given time and then destroying its object.
            ScaleAnimation animation = Add<ScaleAnimation>(name, prefabs);
            animation.scale = new Span(1, 0);
            animation.curve = Curve(duration);
            animation.playOnStart = playOnStart;
            animation.endAction = AnimationEndAction.DESTROY_GAME_OBJECT;
            return animation.gameObject;
        }

        private ParticleFlowConfiguration Flow(Menu menu, GameObject origin)
        {
            // Each call adds a new particle template, so the two menus that use it do not share
            // one. The flow sends particles to the coin inventory.
            ParticleFlow flow = Add<ParticleFlow>("CoinFlow", menu);
            flow.particlePrefab = Add<Image>("FlowParticle", prefabs).gameObject;
            flow.destination = coinInventory.transform;
            flow.spawnDuration = 0.3f;
            flow.originMaxOffsetMultiplier = 0.1f;
            flow.originOffsetCurve = Curve(0.3f);
            flow.mainMovementCurve = Curve(0.6f);
            flow.transformationDefinitions = new TransformationDefinition[0];
            // A shine emitter covering 800×400 spawns a shrinking particle every 0.2 to 0.5
            // seconds.
            ShineParticles shine = Add<ShineParticles>("Shine", menu);
            Add<RectTransform>(shine).sizeDelta = new Vector2(800, 400);
            shine.emitting = true;
            shine.particle = Shrink("ShineParticle", true, 0.5f);
            Add<Image>(shine.particle.transform);
            shine.timeBetween = new Span(0.2f, 0.5f);
            // Five particles start from the given origin object.
            return new ParticleFlowConfiguration { particleFlow = flow, origin = origin.transform, count = 5 };
        }

        private GameObject LevelButtonPrefab(LevelState state)
        {
            LevelButton levelButton = Add<LevelButton>("LevelButton" + state, prefabs);
            // The edge image starts disabled; the Number text starts empty.
            levelButton.decoration = Add<Image>("Edge", levelButton);
            levelButton.decoration.enabled = false;
            Txt("Number", levelButton, "");
            Button button = levelButton.GetComponent<Button>();
            // Unlockable buttons pass their click through a CoinAction with no cost of its own;
            // all other states call LevelClicked directly.
            if (state == LevelState.UNLOCKABLE)
            {
                Coin(button, null, levelButton.LevelClicked);
            }
            else
            {
                button.onClick.AddListener(levelButton.LevelClicked);
            }
            return levelButton.gameObject;
        }
    }
}
