/*
 * Registers the splash and game scene builders with the host and provides the builders Scene uses
 * through `using static`. These create objects, components, buttons, assets and curves. The splash
 * makes the app settings, then a loader that switches to the game scene after half a second.
 * Building the game scene stores the new Scene in current, which Session polls to learn that
 * loading has finished.
 */
using System.Reflection;
using Game.Coins;
using Lanravex.Assets.Core;
using Lanravex.Data.Curves;
using Lanravex.Loading;
using Lanravex.Settings;
using Lanravex.UI.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Registers the scenes and holds the small builders that stand in for the editor.
    /// </summary>
    public static class Scenes
    {
        public const string SPLASH = "Splash";
        public const string GAME = "Game";

        /// <summary>
        /// Replaced each time the game scene is built.
        /// </summary>
        public static Scene current;

        public static void Register()
        {
            // Cleared so a new Session does not mistake a Scene from an earlier run for a loaded
            // one.
            current = null;
            Host.RegisterScene(SPLASH, BuildSplash);
            Host.RegisterScene(GAME, () => current = new Scene());
        }

        private static void BuildSplash()
        {
            GameObject settingsObject = new GameObject("AppSettings");
            // Kept inactive while fps 60 and maxDeltaTime 0.1 are set, so the component sees them
            // when it wakes.
            settingsObject.SetActive(false);
            AppSettings settings = settingsObject.AddComponent<AppSettings>();
            settings.fps = 60;
            settings.maxDeltaTime = 0.1f;
            settingsObject.SetActive(true);
            GameObject root = new GameObject(SPLASH);
            root.SetActive(false);
            DelayedSceneLoader loader = Add<DelayedSceneLoader>("Loader", root.transform);
            loader.sceneToLoad = GAME;
            loader.delay = 0.5f;
            root.SetActive(true);
        }

        internal static Transform Go(string name, Transform parent, bool rect = false)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.transform.SetParent(parent, false);
            // Passing false to SetParent keeps the new object's local values. With rect set,
            // adding a RectTransform replaces the plain Transform, as UI objects need.
            return rect ? gameObject.AddComponent<RectTransform>() : gameObject.transform;
        }

        internal static T Add<T>(string name, Component parent) where T : Component
        {
            // This overload creates a named child of the parent; the one below adds the component
            // to the given object itself.
            return Go(name, parent.transform).gameObject.AddComponent<T>();
        }

        internal static T Add<T>(Component component) where T : Component
        {
            return component.gameObject.AddComponent<T>();
        }

        internal static Text Txt(string name, Component parent, string text)
        {
            Text component = Add<Text>(name, parent);
            component.text = text;
            return component;
        }

        internal static Button Btn(string name, Component parent, UnityAction action)
        {
            Button button = Add<Button>(name, parent);
            // A null action adds no listener. Coin then attaches its own click path.
            if (action != null)
            {
                button.onClick.AddListener(action);
            }
            return button;
        }

        internal static CoinAction Coin(Button button, Expenditure cost, UnityAction action)
        {
            CoinAction coinAction = Add<CoinAction>(button);
            coinAction.expenditure = cost;
            // A fresh event holds the real action. The button's click goes to Clicked, which
            // decides whether that event runs. The cost may be null.
            coinAction.action = new UnityEvent();
            coinAction.action.AddListener(action);
            button.onClick.AddListener(coinAction.Clicked);
            return coinAction;
        }

        internal static T Asset<T>(string name) where T : ScriptableObject, new()
        {
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        internal static IntegerAsset Int(int value)
        {
            IntegerAsset asset = Asset<IntegerAsset>("Integer");
            asset.value = value;
            return asset;
        }

        internal static Expenditure Cost(int coins)
        {
            Expenditure expenditure = Asset<Expenditure>("Cost");
            expenditure.coins = coins;
            return expenditure;
        }

        internal static void Set(object target, string field, object value)
        {
            // GetField returns null for an unknown name, so the SetValue call then throws
            // NullReferenceException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        internal static ProgressCurve Curve(float duration)
        {
            // Eases in and out from 0 to 1 over the given seconds.
            return new ProgressCurve { duration = duration, curve = AnimationCurve.EaseInOut(0, 0, 1, 1) };
        }

        internal static AnimationCurve UpAndDown()
        {
            // Rises from 0 to 1 at the midpoint and falls back to 0.
            return new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        }

        internal static LoopableCurve Loop(float duration, int loops, AnimationCurve curve)
        {
            return new LoopableCurve { duration = duration, loops = loops, curve = curve };
        }

        internal static TransformationsDefinition Change(TransformationType type, float zero, float one, AnimationCurve curve = null)
        {
            // POSITION applies only to x and as scaled positions; SCALE applies to x, y and z.
            // Every definition runs for 0.2 seconds.
            TransformationDefinition definition = new TransformationDefinition
            {
                type = type,
                applyToX = true,
                applyToY = type == TransformationType.SCALE,
                applyToZ = type == TransformationType.SCALE,
                scaledPositions = type == TransformationType.POSITION,
                zeroValue = zero,
                oneValue = one,
                curve = Curve(0.2f)
            };
            if (curve != null)
            {
                // A custom curve replaces only the shape and keeps the 0.2 s duration.
                // Change(SCALE, 1, 1.3f, UpAndDown()) goes 1 → 1.3 → 1.
                definition.curve.curve = curve;
            }
            return new TransformationsDefinition { definitions = new[] { definition } };
        }
    }
}
