/*
 * Owns every Menu under this object, shows one at a time, and animates changes between them
 * together with a full-screen veil image. Awake links all menus and hides every one except
 * currentMenu. Transition picks a definition, disables buttons and starts a MenuTransition. Update
 * then advances the veil colour and the transition each frame; when both finish, it deactivates
 * the old menu and re-enables the new one's buttons. While idle, Update forwards the Escape key to
 * the current menu's back handling.
 */
using System.Linq;
using Lanravex.Data.Core;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.UI.Core {
    public class Menus : MonoBehaviour {
        public Image veil;
        public Color veilColor;
        public Menu currentMenu;
        public MenuTransitionDefinition defaultTransition;
        public CustomTransitionDefinition[] customTransitions;

        private Menu[] allMenus;
        private Menu originMenu;
        private Menu destinationMenu;
        private State state;
        private MenuTransition transition;
        private ProgressTimer optionalVeilTimer;
        private ColorSpan transitionVeilColors;

        private void Awake() {
            // The true argument also finds menus that are already inactive in the scene.
            allMenus = GetComponentsInChildren<Menu>(true);

            foreach (var menu in allMenus) {
                menu.SetMenus(this);
            }

            veil.SetScaleVisibility(currentMenu.veil);
            veil.color = GetVeilColor(currentMenu);

            foreach (var menu in allMenus) {
                menu.gameObject.SetActive(menu == currentMenu);
            }
        }

        /// <summary>
        /// Returns the first menu of type T; First throws if none exists.
        /// </summary>
        public T Get<T>() where T : Menu {
            return allMenus.First(it => it is T) as T;
        }

        public void Transition<T>(MenuTransitionDefinition callDefinition = null) where T : Menu {
            Transition(Get<T>(), callDefinition);
        }

        public void Transition(Menu destination, MenuTransitionDefinition callDefinition = null) {
            if (currentMenu != destination) {
                // A transition still running ends here as in Update, save that its destination
                // goes straight on into this one.
                if (state != State.INACTIVE) {
                    if (state == State.ACTIVE_VEIL_OUT) {
                        veil.ScaleToZero();
                    }
                    transition.RevertBothToDefaults();
                    originMenu.TransitionOutDone();
                    originMenu.gameObject.SetActive(false);
                }

                // originMenu is still kept after the transition ends, which TransitionToPrevious
                // relies on.
                originMenu = currentMenu;
                destinationMenu = destination;

                destinationMenu.gameObject.SetActive(true);

                originMenu.TransitionOutStarting();
                destinationMenu.TransitionInStarting();
                // currentMenu switches now, not at the end, so a second Transition during the
                // animation starts from the new menu.
                currentMenu = destinationMenu;

                // Because Unity's default Button component transitions into its 'Highlighted' state on hover, disable
                // the button to remove the hover state:

                originMenu.SetAllButtonsEnabled(false);
                destinationMenu.SetAllButtonsEnabled(false);

                // The veil state comes from the two menus' veil flags. If only the destination has
                // a veil, it is scaled in now; if only the origin has one, it is scaled out when
                // the transition ends. Either way it stays visible throughout the fade.
                state = DetermineState(originMenu, destinationMenu);
                var transitionDetails = PickTransition(callDefinition);

                transition = transitionDetails.definition.Instantiate(GetComponent<RectTransform>(), originMenu, destinationMenu, transitionDetails.reverse);
                transition.PrepareDestination();

                // Update treats a null veil timer as finished, at progress 1.
                optionalVeilTimer = transitionDetails.definition.CreateOptionalVeilTimer();
                transitionVeilColors = DetermineTransitionVeilColors(originMenu, destinationMenu);

                if (state == State.ACTIVE_VEIL_IN) {
                    veil.ScaleToOne();
                }
            }
        }

        /// <summary>
        /// Order of precedence: the call's own definition, then the first matching custom entry in
        /// array order (each checked forward, then reversed if enabled), then the default. Example:
        /// an entry with origin null, destination Settings and reverseEnabled, used from Settings
        /// to Main, fails forward but matches reversed, so it plays backwards.
        /// </summary>
        private TransitionDetails PickTransition(MenuTransitionDefinition callDefinition) {
            if (callDefinition != null) {
                return new TransitionDetails(callDefinition);
            }

            foreach (var customTransition in customTransitions) {
                var origin = customTransition.origin;
                var destination = customTransition.destination;

                var originIsOriginOrNull = origin == null || origin == originMenu;
                var destinationIsDestinationOrNull = destination == null || destination == destinationMenu;

                if (originIsOriginOrNull && destinationIsDestinationOrNull) {
                    return new TransitionDetails(customTransition.transition);
                }

                if (customTransition.reverseEnabled) {
                    originIsOriginOrNull = origin == null || origin == destinationMenu;
                    destinationIsDestinationOrNull = destination == null || destination == originMenu;

                    if (originIsOriginOrNull && destinationIsDestinationOrNull) {
                        return new TransitionDetails(customTransition.transition, reverse: true);
                    }
                }
            }

            return new TransitionDetails(defaultTransition);
        }

        private State DetermineState(Menu first, Menu second) {
            if (first.veil == second.veil) {
                return State.ACTIVE_VEIL_UNCHANGED;
            }

            return second.veil ? State.ACTIVE_VEIL_IN : State.ACTIVE_VEIL_OUT;
        }

        private ColorSpan DetermineTransitionVeilColors(Menu first, Menu second) {
            var firstColor = GetTransitionColor(first, second);
            var secondColor = GetTransitionColor(second, first);
            return new ColorSpan(firstColor, secondColor);
        }

        /// <summary>
        /// A menu without a veil takes the other menu's veil colour through Transparent(), so both
        /// ends of the fade derive from the veiled menu's colour.
        /// </summary>
        private Color GetTransitionColor(Menu menu, Menu other) {
            return menu.veil ? GetVeilColor(menu) : GetVeilColor(other).Transparent();
        }

        private Color GetVeilColor(Menu menu) {
            return menu.veil ? (menu.hasCustomVeilColor ? menu.customVeilColor : veilColor) : Color.clear;
        }

        /// <summary>
        /// originMenu is the menu most recently left, so repeated calls move back and forth between
        /// two menus. Before any transition it is null and nothing happens.
        /// </summary>
        public void TransitionToPrevious() {
            if (originMenu != null) {
                Transition(originMenu);
            }
        }

        private void Update() {
            if (state == State.INACTIVE) {
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    currentMenu.BackButtonPressed();
                }
            } else {
                // The veil timer and the transition run independently; the menu change completes
                // only once both have finished.
                var progress = optionalVeilTimer?.UpdateAndGetProgress(Time.deltaTime) ?? 1f;
                var isDone = optionalVeilTimer?.IsDone() ?? true;

                veil.color = transitionVeilColors.Interpolate(progress);

                transition.Update(Time.deltaTime);

                if (isDone && transition.IsDone()) {
                    if (state == State.ACTIVE_VEIL_OUT) {
                        veil.ScaleToZero();
                    }

                    // Reverting the transformations returns both menus to their default pose
                    // before the origin is deactivated.
                    transition.RevertBothToDefaults();

                    originMenu.TransitionOutDone();
                    originMenu.gameObject.SetActive(false);

                    destinationMenu.TransitionInDone();
                    // Only the destination's buttons come back. The origin's buttons stay disabled
                    // until that menu is next entered and its transition finishes.
                    destinationMenu.SetAllButtonsEnabled(true);

                    state = State.INACTIVE;
                }
            }
        }

        private enum State {
            /// <summary>
            /// INACTIVE means no transition is running; the three active values differ only in when
            /// the veil is scaled.
            /// </summary>
            INACTIVE,
            ACTIVE_VEIL_UNCHANGED,
            ACTIVE_VEIL_IN,
            ACTIVE_VEIL_OUT
        }

        private class TransitionDetails {
            internal readonly MenuTransitionDefinition definition;
            internal readonly bool reverse;

            internal TransitionDetails(MenuTransitionDefinition definition, bool reverse = false) {
                this.definition = definition;
                this.reverse = reverse;
            }
        }
    }
}
