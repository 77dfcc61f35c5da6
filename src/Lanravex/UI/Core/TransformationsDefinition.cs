/*
 * Builds a Transformations group with one Transformation per definition, all on the same target,
 * and reports the longest curve's duration.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Lanravex.UI.Core {
    [Serializable]
    public class TransformationsDefinition {
        public TransformationDefinition[] definitions = { };

        public float TotalDuration() {
            // The result is the longest duration, not the sum, because all members are updated
            // together. Durations of 0.3 and 0.5 give 0.5, and no definitions give 0.
            return definitions.Select(it => it.curve.TotalDuration()).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Reversed timers are padded at the start to last at least reversedDuration.
        /// </summary>
        public Transformations Instantiate(Transform target, RectTransform canvas, bool reversed, float reversedDuration = 0) {
            return new Transformations(target, definitions.Select(it => it.Instantiate(target, canvas,
                reversed ? it.curve.CreateReversedTimerWithTotalDuration(reversedDuration) : it.curve.CreateTimer()
            )).ToArray());
        }
    }
}
