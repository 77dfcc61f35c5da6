/*
 * Drives Menus with three logging menus on a real engine host. It checks transition hook order,
 * button enabling, veil scale and color, a custom transition and its reverse,
 * TransitionToPrevious, and back-key handling. The constructor wires every field while the root is
 * inactive, then activates it and runs one frame so the components start with all fields in place.
 */
using System.Collections.Generic;
using Lanravex.Data.Curves;
using Lanravex.UI.Core;
using Lanravex.UI.State;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each hook appends the menu's object name and hook to the shared log, giving the tests the
    /// exact call order.
    /// </summary>
    public class MenuA : Menu
    {
        public List<string> log;
        public override void TransitionInStarting() { log.Add(name + " in"); }
        public override void TransitionInDone() { log.Add(name + " in done"); }
        public override void TransitionOutStarting() { log.Add(name + " out"); }
        public override void TransitionOutDone() { log.Add(name + " out done"); }
    }

    public class MenuB : MenuA { }

    public class MenuC : MenuA { }

    public class MenusTests : HostTest
    {
        private readonly List<string> log = new List<string>();
        private readonly Menus menus;
        private readonly Image veil;
        private readonly MenuA a;
        private readonly MenuB b;
        private readonly MenuC c;
        private readonly Color red = new Color(1, 0, 0, 1);

        public MenusTests()
        {
            var root = new GameObject("Menus");
            // In Unity, a component added to an inactive object is not woken until activation, so
            // Menus cannot start before its fields are set.
            root.SetActive(false);
            menus = root.AddComponent<Menus>();
            veil = Child<Image>(root, "Veil");
            a = AddMenu<MenuA>(root, "A");
            b = AddMenu<MenuB>(root, "B");
            c = AddMenu<MenuC>(root, "C");
            b.veil = true;
            b.hasCustomVeilColor = true;
            b.customVeilColor = red;
            menus.veil = veil;
            menus.veilColor = new Color(0, 0, 0, 1);
            menus.currentMenu = a;
            menus.defaultTransition = Shrink(0);
            // Only the A to B pair has the one-second transition. Reverse is enabled, so B to A
            // plays it backward.
            menus.customTransitions = new[] { new CustomTransitionDefinition { origin = a, destination = b, reverseEnabled = true, transition = Shrink(1) } };
            root.SetActive(true);
            Host.RunFrame(0);
        }

        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        private T AddMenu<T>(GameObject root, string name) where T : MenuA
        {
            var menu = Child<T>(root, name);
            menu.log = log;
            menu.optionalBackButton = Child<Button>(menu.gameObject, name + " back");
            menu.optionalBackButton.onClick.AddListener(() => log.Add(name + " back"));
            // A button marked disabled lets the tests check that turning buttons back on after a
            // transition leaves it off.
            Child<DisableableButton>(menu.gameObject, name + " off").isEnabled = false;
            return menu;
        }

        /// <summary>
        /// With zero duration there are no transformations, so the transition ends on the next
        /// frame. Otherwise the origin menu's x scale goes from 1 to 0.5 over the duration.
        /// </summary>
        private static MenuTransitionDefinition Shrink(float duration)
        {
            var definition = ScriptableObject.CreateInstance<MenuTransitionDefinition>();
            definition.origin = new TransformationsDefinition();
            definition.destination = new TransformationsDefinition();
            if (duration > 0)
            {
                definition.origin.definitions = new[] { new TransformationDefinition {
                    type = TransformationType.SCALE, applyToX = true, zeroValue = 1, oneValue = 0.5f,
                    curve = new ProgressCurve { duration = duration, curve = AnimationCurve.Linear(0, 0, 1, 1) } } };
            }
            return definition;
        }

        private void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Each frame advances 0.25 s, so four frames cover one second of transition.
                Host.RunFrame(0.25f);
            }
        }

        [Fact]
        public void TransitionRunsTheHooksInOrderAndEnablesButtonsOnlyAtTheEnd()
        {
            Assert.False(b.gameObject.activeSelf);
            // A veil x scale of 0 means the veil is hidden.
            Assert.Equal(0, veil.transform.localScale.x);
            menus.Transition<MenuC>();
            Assert.Same(c, menus.currentMenu);
            Assert.True(c.gameObject.activeSelf);
            // The out and in start hooks run at once, in that order. The done hooks follow on the
            // next frame because the default transition has zero length.
            Assert.Equal(new[] { "A out", "C in" }, log);
            Assert.False(a.optionalBackButton.interactable);
            Assert.False(c.optionalBackButton.interactable);
            Frames(1);
            Assert.Equal(new[] { "A out", "C in", "A out done", "C in done" }, log);
            Assert.False(a.gameObject.activeSelf);
            Assert.True(c.optionalBackButton.interactable);
            Assert.False(c.GetComponentInChildren<DisableableButton>().GetComponent<Button>().interactable);
            menus.Transition<MenuC>();
            // Moving to the menu already showing adds nothing to the log.
            Assert.Equal(4, log.Count);
        }

        [Fact]
        public void CustomTransitionPlaysForwardAndReversedForTheSwappedPair()
        {
            menus.Transition<MenuB>();
            // B uses the veil, so the veil is scaled up to 1 at once.
            Assert.Equal(1, veil.transform.localScale.x);
            Frames(2);
            // Two frames are 0.5 s, halfway: A's x scale is 1 - 0.5 × 0.5 = 0.75, and the veil
            // alpha is halfway in.
            Assert.Equal(0.75, a.transform.localScale.x, 3);
            Assert.Equal(1, b.transform.localScale.x);
            Assert.Equal(0.5, veil.color.a, 3);
            Host.PressKey(KeyCode.Escape);
            Frames(3);
            // Buttons stay disabled while a transition runs, so Escape does not press B's back
            // button.
            Assert.DoesNotContain("B back", log);
            Assert.Equal(1, a.transform.localScale.x);
            Assert.False(a.gameObject.activeSelf);
            // At the end A is deactivated with its scale restored, and the veil takes B's custom
            // red.
            Assert.Equal(red, veil.color);

            menus.Transition<MenuA>();
            // The reversed transition starts A at 0.5 and grows it back toward 1.
            Assert.Equal(0.5, a.transform.localScale.x, 3);
            Frames(2);
            Assert.Equal(0.75, a.transform.localScale.x, 3);
            Assert.Equal(1, b.transform.localScale.x);
            Assert.Equal(1, veil.transform.localScale.x);
            Frames(3);
            Assert.Equal(1, a.transform.localScale.x);
            // Leaving B hides the veil again.
            Assert.Equal(0, veil.transform.localScale.x);

            // A transition passed in the call replaces the default one for this move.
            menus.Transition<MenuC>(Shrink(1));
            Frames(2);
            Assert.Equal(0.75, a.transform.localScale.x, 3);
            // Starting a new transition in the middle of one finishes the running one within a
            // frame: A is deactivated and its scale is reset.
            menus.Transition<MenuB>();
            Frames(1);
            Assert.False(a.gameObject.activeSelf);
            Assert.Equal(1, a.transform.localScale.x);
        }

        [Fact]
        public void BackKeyPressesTheEnabledBackButtonAndPreviousSwitchesBetweenTheLastTwo()
        {
            // At the start there is no previous menu, so the call leaves A current.
            menus.TransitionToPrevious();
            Assert.Same(a, menus.currentMenu);
            menus.Transition<MenuC>();
            Frames(1);
            menus.TransitionToPrevious();
            Assert.Same(a, menus.currentMenu);
            Frames(1);
            // TransitionToPrevious switches between the last two menus, so calling it again
            // returns to C.
            menus.TransitionToPrevious();
            Assert.Same(c, menus.currentMenu);
            Frames(1);
            Host.PressKey(KeyCode.Escape);
            Frames(1);
            Assert.Equal("C back", log[log.Count - 1]);
            // Once the back button is not interactable, Escape no longer presses it, so the log
            // keeps a single C back.
            c.optionalBackButton.interactable = false;
            Host.PressKey(KeyCode.Escape);
            Frames(1);
            Assert.Single(log, it => it == "C back");
        }
    }
}
