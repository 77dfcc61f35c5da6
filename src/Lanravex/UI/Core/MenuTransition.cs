/*
 * Pairs the animations for the menu being left and the menu being entered, and steps both with the
 * same elapsed time until each finishes. Menus calls PrepareDestination once before the first
 * Update, and RevertBothToDefaults after IsDone returns true.
 */
namespace Lanravex.UI.Core {
    public class MenuTransition {
        private readonly Transformations origin;
        private readonly Transformations destination;

        public MenuTransition(Transformations origin, Transformations destination) {
            this.origin = origin;
            this.destination = destination;
        }

        public void PrepareDestination() {
            destination.SetStartValues();
        }

        public void Update(float time) {
            if (!origin.IsDone()) {
                origin.Update(time);
            }

            if (!destination.IsDone()) {
                destination.Update(time);
            }
        }

        public bool IsDone() {
            return origin.IsDone() && destination.IsDone();
        }

        public void RevertBothToDefaults() {
            origin.RevertToDefaults();
            destination.RevertToDefaults();
        }
    }
}
