/*
 * A serialized rule for Menus.PickTransition. A null menu matches any menu, and reverseEnabled
 * also matches the swapped pair.
 */
using System;

namespace Lanravex.UI.Core {
    [Serializable]
    public class CustomTransitionDefinition {
        public Menu origin;
        public Menu destination;
        public bool reverseEnabled;
        public MenuTransitionDefinition transition;
    }
}
