/*
 * Runs a set of Transformations on one target as a group. SetStartValues and Update are forwarded
 * to each member in array order, and IsDone waits for all of them.
 */
using System.Linq;
using UnityEngine;

namespace Lanravex.UI.Core {
    /// <summary>
    /// The target's local position, rotation and scale are captured at creation, so
    /// RevertToDefaults undoes every transformation. No transformations means done at once.
    /// </summary>
    public class Transformations {
        private readonly Transform target;
        private readonly Transformation[] transformations;
        private readonly Vector3 localPosition;
        private readonly Quaternion localRotation;
        private readonly Vector3 localScale;

        /// <summary>
        /// Build this before any transformation touches the target, or the captured defaults will
        /// already hold changed values.
        /// </summary>
        public Transformations(Transform target, Transformation[] transformations) {
            this.target = target;
            this.transformations = transformations;

            localPosition = target.localPosition;
            localRotation = target.localRotation;
            localScale = target.localScale;
        }

        public void SetStartValues() {
            foreach (var transformation in transformations) {
                transformation.SetStartValues();
            }
        }

        /// <summary>
        /// Members that are already done still get every call.
        /// </summary>
        public void Update(float time) {
            foreach (var transformation in transformations) {
                transformation.Update(time);
            }
        }

        public bool IsDone() {
            return transformations.All(it => it.IsDone());
        }

        /// <summary>
        /// Only the target's transform is reset; the transformations' timers keep their progress.
        /// </summary>
        public void RevertToDefaults() {
            target.localPosition = localPosition;
            target.localRotation = localRotation;
            target.localScale = localScale;
        }
    }
}
