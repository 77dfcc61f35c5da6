/*
 * Shows a countdown until a depleted regenerating item refills, and refills it when that time
 * arrives. Refresh decides whether the countdown is active (nothing remaining) and caches the
 * target time. Update tops the item up once that time has passed, redraws the text only when the
 * whole-second value changes, and advances an optional highlight animation.
 */
using Lanravex.Extensions;
using Lanravex.Progress;
using Lanravex.Timers;
using Lanravex.UI.Core;
using UnityEngine;
using UnityEngine.UI;
using Times = Lanravex.Data.Time.Times;


namespace Lanravex.Items
{
    
    [RequireComponent(typeof(Text))]
    public class RegenerationTimer : MonoBehaviour
    {
        public RegeneratingItem item;

        public AbstractProgress progress;

        public TransformationsDefinition highlightTransformationsDefinition;

        /// <summary>
        /// The text is rewritten only when the remaining whole seconds differ from this stored
        /// value.
        /// </summary>
        private long previousSecondsRemaining = -1;

        private long completedTime;
        
        private bool active;

        private Transformations highlightTransformations;

        private void Awake()
        {
            Refresh();
        }

        public void Refresh()
        {
            active = !progress.HasRemaining(item);
            this.SetScaleVisibility(active);

            // An item found empty with no recorded time gets one now, so the countdown always has
            // a starting point.
            if (active)
            {
                if (!progress.HasDepletedTime(item))
                {
                    progress.SetDepleted(item);
                }
                
                completedTime = progress.GetRegenerationTime(item);
            }
        }

        private void Update()
        {
            // After the top-up, Refresh hides the timer again because the item once more has uses
            // remaining.
            if (!progress.HasRemaining(item) && progress.HasDepletedTime(item) && Times.HavePassed(progress.GetRegenerationTime(item)))
            {
                progress.TopUp(item);
                Refresh();
            }

            if (active)
            {
                long seconds = Times.RemainingSecondsTo(completedTime);

                if (seconds != previousSecondsRemaining)
                {
                    // Adding 1 since Times.RemainingSecondsTo rounds down
                    GetComponent<Text>().text = Times.ToHmsText(seconds + 1);

                    previousSecondsRemaining = seconds;
                }
            }

            if (highlightTransformations != null)
            {
                highlightTransformations.Update(Time.deltaTime);
                if (highlightTransformations.IsDone())
                {
                    highlightTransformations = null;
                }
            }
        }

        /// <summary>
        /// Starting a highlight replaces any highlight that is still running.
        /// </summary>
        public void Highlight()
        {
            highlightTransformations = highlightTransformationsDefinition.Instantiate(transform, null, false);
        }
    }

}
