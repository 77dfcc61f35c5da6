/*
 * An asset describing how a menu change animates, as one transformation set for the outgoing menu
 * and one for the incoming menu. Instantiate binds the sets to concrete menus.
 * CreateOptionalVeilTimer gives a timer for the veil fade that lasts as long as the longer set.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.UI.Core {
    [Serializable, CreateAssetMenu]
    public class MenuTransitionDefinition : ScriptableObject {
        public TransformationsDefinition origin;
        public TransformationsDefinition destination;

        public MenuTransition Instantiate(RectTransform canvas, Menu originMenu, Menu destinationMenu, bool reversed) {
            // Reversed playback swaps roles: the destination set animates the outgoing menu and
            // the origin set the incoming one, each told to reverse over the longer total
            // duration.
            if (reversed) {
                var reversedDuration = GetTotalDuration();

                return new MenuTransition(
                    destination.Instantiate(originMenu.transform, canvas, true, reversedDuration),
                    origin.Instantiate(destinationMenu.transform, canvas, true, reversedDuration)
                );
            } else {
                return new MenuTransition(
                    origin.Instantiate(originMenu.transform, canvas, false, 0),
                    destination.Instantiate(destinationMenu.transform, canvas, false, 0)
                );
            }
        }

        private float GetTotalDuration() {
            return Mathf.Max(origin.TotalDuration(), destination.TotalDuration());
        }

        public ProgressTimer CreateOptionalVeilTimer() {
            var totalDuration = GetTotalDuration();
            return totalDuration > 0 ? ProgressTimer.Instant(totalDuration, Curve.LINEAR) : null;
        }
    }
}
