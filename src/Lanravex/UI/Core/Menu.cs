/*
 * Base for each screen managed by Menus. Menus sets the back-reference, calls the transition hooks
 * and toggles the buttons around each transition, and subclasses override the hooks as needed.
 */
using Lanravex.UI.State;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.UI.Core {
    public abstract class Menu : MonoBehaviour {
        protected Menus menus;
        public bool veil;
        public bool hasCustomVeilColor;
        public Color customVeilColor;
        public Button optionalBackButton;

        public void SetMenus(Menus menus) {
            this.menus = menus;
        }

        public void SetAllButtonsEnabled(bool enabled) {
            var buttons = GetComponentsInChildren<Button>();

            foreach (var button in buttons) {
                SetButtonEnabled(button, enabled);
            }
        }

        private static void SetButtonEnabled(Button button, bool enabled) {
            var disableableButton = button.GetComponent<DisableableButton>();
            // A DisableableButton whose isEnabled is false stays non-interactable even when all
            // buttons are enabled.
            button.interactable = enabled && (disableableButton == null || disableableButton.isEnabled);
        }

        public virtual void TransitionInStarting() {
        }

        public virtual void TransitionInDone() {
        }

        public virtual void TransitionOutStarting() {
        }

        public virtual void TransitionOutDone() {
        }

        public virtual void BackButtonPressed() {
            // Menus calls this on Escape only while no transition runs. It does nothing without an
            // interactable back button.
            if (optionalBackButton != null && optionalBackButton.interactable) {
                optionalBackButton.onClick.Invoke();
            }
        }
    }
}
