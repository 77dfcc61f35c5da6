/*
 * Serializable settings for one animated Transformation: its type, axes, the values zeroValue and
 * oneValue, scaledPositions and a ProgressCurve. Instantiate joins these settings with a target,
 * the canvas's width and height, and a timer.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.UI.Core {
    [Serializable]
    public class TransformationDefinition {
        public TransformationType type;
        public bool applyToX;
        public bool applyToY;
        public bool applyToZ;
        public bool scaledPositions;
        public float zeroValue;
        public float oneValue;
        public ProgressCurve curve;

        public Transformation Instantiate(Transform target, RectTransform canvas) {
            // Each call creates a new forward timer from curve, so instances never share progress.
            return Instantiate(target, canvas, curve.CreateTimer());
        }

        /// <summary>
        /// Without a canvas, scaled positions collapse to 0.
        /// </summary>
        public Transformation Instantiate(Transform target, RectTransform canvas, ProgressTimer timer) {
            var width = canvas != null ? canvas.rect.width : 0;
            var height = canvas != null ? canvas.rect.height : 0;

            return new Transformation(target, width, height, this, timer);
        }
    }
}
