/*
 * Animates one property (position, rotation or scale) of a Transform between the two values of a
 * definition as a ProgressTimer advances. Update feeds time to the timer, maps its curved progress
 * onto the value and applies it to the chosen axes. Once the timer is done, it stops touching the
 * Transform.
 */
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.UI.Core {
    public class Transformation {
        private readonly Transform target;
        private readonly float canvasWidth;
        private readonly float canvasHeight;

        private readonly TransformationDefinition definition;
        private readonly ProgressTimer timer;

        private bool done;

        public Transformation(Transform target, float canvasWidth, float canvasHeight, TransformationDefinition definition, ProgressTimer timer) {
            this.target = target;
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            this.definition = definition;
            this.timer = timer;
        }

        public void SetStartValues() {
            // Applying progress for zero elapsed time puts the target at its starting value
            // without moving the timer.
            Update(0);
        }

        public void Update(float time) {
            if (!done) {
                var progress = timer.UpdateAndGetProgress(time);
                SetProgress(progress);

                // The cached flag turns later Updates into no-ops, so the final value is not
                // reapplied or overwritten.
                done = IsDone();
            }
        }

        public void SetProgress(float progress) {
            // The lerp is unclamped, so a curve that overshoots 0..1 carries the value past
            // zeroValue or oneValue.
            var value = Mathf.LerpUnclamped(definition.zeroValue, definition.oneValue, progress);

            if (definition.type == TransformationType.POSITION) {
                UpdatePosition(value);
            } else if (definition.type == TransformationType.ROTATION) {
                UpdateRotation(value);
            } else if (definition.type == TransformationType.SCALE) {
                UpdateScale(value);
            }
        }

        private void UpdatePosition(float value) {
            var position = target.localPosition;

            // Unapplied axes keep their current values, but z is always set to 0.
            target.localPosition = new Vector3(
                definition.applyToX ? CalculatePositionX(value) : position.x,
                definition.applyToY ? CalculatePositionY(value) : position.y,
                0
            );
        }

        private float CalculatePositionX(float value) {
            // Scaled positions are fractions of the canvas: 0.5 with a width of 800 gives an x of
            // 400.
            return definition.scaledPositions ? value * canvasWidth : value;
        }

        private float CalculatePositionY(float value) {
            return definition.scaledPositions ? value * canvasHeight : value;
        }

        private void UpdateRotation(float value) {
            // Unapplied axes are taken from the current Euler angles, which Unity reports in the
            // 0..360 range.
            var eulerAngles = target.localRotation.eulerAngles;

            target.localRotation = Quaternion.Euler(
                definition.applyToX ? value : eulerAngles.x,
                definition.applyToY ? value : eulerAngles.y,
                definition.applyToZ ? value : eulerAngles.z
            );
        }

        private void UpdateScale(float value) {
            var localScale = target.localScale;

            target.localScale = new Vector3(
                definition.applyToX ? value : localScale.x,
                definition.applyToY ? value : localScale.y,
                definition.applyToZ ? value : localScale.z
            );
        }

        public bool IsDone() {
            return timer.IsDone();
        }

        public Transformation ReversedInPlace() {
            // The copy shares the target and definition, gets the reversed timer, and starts with
            // done set to false.
            return new Transformation(target, canvasWidth, canvasHeight, definition, timer.ReversedInPlace());
        }
    }
}
