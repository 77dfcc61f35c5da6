/*
 * Fades a group of UI graphics in and out as a busy indicator, driven by a timer made from a
 * ProgressCurve. Activate enables the object and moves through IN to ACTIVE; Deactivate reverses
 * the timer and enters OUT, after which the object disables itself.
 */
using Lanravex.Data.Curves;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.IAP
{
    public class Loader : MonoBehaviour
    {
        public ProgressCurve curve;
        public Graphic[] children;

        private Color[] transparentColors;
        private Color[] opaqueColors;

        private State state;
        private ProgressTimer timer;

        /// <summary>
        /// The authored colours form the opaque end of the fade, and every entry in children must
        /// be assigned before Awake.
        /// </summary>
        private void Awake()
        {
            transparentColors = new Color[children.Length];
            opaqueColors = new Color[children.Length];
            for (int i = 0; i < children.Length; i++)
            {
                transparentColors[i] = children[i].color.Transparent();
                opaqueColors[i] = children[i].color;
            }
        }

        public void Activate()
        {
            gameObject.SetActive(true);
            timer = curve.CreateTimer();
            state = State.IN;
            // Applying progress 0 at once keeps the graphics from showing their authored colours
            // for a frame before Update runs.
            DoUpdate(0);
        }

        private void DoUpdate(float time)
        {
            if (state == State.IN || state == State.OUT)
            {
                // Lerp maps progress 0 to transparent and 1 to opaque; at 0.25 each colour is a
                // quarter of the way in.
                SetColors(timer.UpdateAndGetProgress(time));
                if (timer.IsDone())
                {
                    if (state == State.IN)
                    {
                        state = State.ACTIVE;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                        state = State.INACTIVE;
                    }
                }
            }
        }

        private void SetColors(float progress)
        {
            for (int i = 0; i < children.Length; i++)
            {
                children[i].color = Color.Lerp(transparentColors[i], opaqueColors[i], progress);
            }
        }

        private void Update()
        {
            DoUpdate(Time.deltaTime);
        }

        /// <summary>
        /// Does nothing when the loader is already OUT or INACTIVE, so repeated Deactivate calls
        /// have no further effect.
        /// </summary>
        public void Deactivate()
        {
            if (state == State.IN || state == State.ACTIVE)
            {
                timer = timer.ReversedInPlaceWithoutLingering();
                state = State.OUT;
            }
        }

        private enum State
        {
            INACTIVE,
            IN,
            ACTIVE,
            OUT
        }
    }

}
