/*
 * Shrinks its object along a ProgressCurve once Remove is called, then destroys it. Until then,
 * Update does nothing.
 */
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.Animation
{
    public class RemoveAnimation : MonoBehaviour
    {
        public ProgressCurve curve;

        private ProgressTimer timer;
        private Vector3 startScale;

        /// <summary>
        /// Scales from the current scale to zero, then destroys the object.
        /// </summary>
        public void Remove()
        {
            // Calling Remove again restarts the shrink from the current, partly shrunk scale.
            startScale = transform.localScale;
            timer = curve.CreateTimer();
        }

        private void Update()
        {
            if (timer != null)
            {
                // The scale is startScale times one minus progress: a start of 2 and progress 0.25
                // give 1.5.
                transform.localScale = startScale * (1 - timer.UpdateAndGetProgress(Time.deltaTime));

                if (timer.IsDone())
                {
                    timer = null;
                    Destroy(gameObject);
                }
            }
        }
    }
}
