/*
 * Shows the remaining move count in a Text and animates changes to it. Decrement starts a
 * two-phase spin: the old number turns out, is swapped for the new one past halfway, then turns
 * back in. Increment sets the new number at once, in the curves' end pose, and stops any running
 * animation. The count never goes below zero.
 */
using Lanravex.Data.Curves;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Game
{
    public class MovesLeft : MonoBehaviour
    {
        public AnimationCurve rotationCurve;
        public AnimationCurve scaleCurve;
        public float duration;

        private int movesLeft;
        private State state;
        private ProgressTimer timer;

        private void Awake ()
        {
            state = State.PASSIVE;
            timer = ProgressTimer.Instant(duration, Curve.LINEAR);
        }

        public void SetValue (int value)
        {
            movesLeft = value;
            GetComponent<Text>().text = value.ToString();
        }

        public void Decrement ()
        {
            ResetRotationAndScale();
            // The old value stays on screen at first; Update swaps in the decremented value once
            // progress passes 0.5.
            GetComponent<Text>().text = movesLeft.ToString();
            // Clamped, so decrementing at 0 keeps 0 and AnyMovesLeft stays false.
            movesLeft = System.Math.Max(0, movesLeft - 1);
            timer.Restart();
            state = State.ANIMATING_OUT;
        }

        public void Increment ()
        {
            ResetRotationAndScale();
            SetValue(movesLeft + 1);
            // Jumps straight to the curves' values at progress 1. Setting PASSIVE also stops a
            // Decrement animation that is still running.
            RotateAndScale(1);
            state = State.PASSIVE;
        }

        private void Update ()
        {
            if (state == State.ANIMATING_OUT || state == State.ANIMATING_IN)
            {
                timer.Update(Time.deltaTime);
                float progress = timer.GetProgress();
                RotateAndScale(progress);
                // With a linear timer of duration 0.4, the text changes after about 0.2 seconds.
                if (state == State.ANIMATING_OUT && progress > 0.5f)
                {
                    GetComponent<Text>().text = movesLeft.ToString();
                    state = State.ANIMATING_IN;
                }
                if (timer.IsDone())
                {
                    state = State.PASSIVE;
                }
            }
        }

        private void RotateAndScale (float progress)
        {
            // A curve value of 1 is one full turn about z; for example, 0.25 gives 90 degrees.
            float angle = 360 * rotationCurve.Evaluate(progress);
            float scale = scaleCurve.Evaluate(progress);
            Text text = GetComponent<Text>();
            text.transform.rotation = Quaternion.Euler(0, 0, angle);
            text.transform.localScale = V3.Uniform(scale);
        }

        private void ResetRotationAndScale ()
        {
            Text text = GetComponent<Text>();
            text.transform.rotation = Quaternion.identity;
            text.transform.localScale = V3.Uniform(1);
        }

        public bool AnyMovesLeft() { return movesLeft > 0; }
        public int GetMovesLeft() { return movesLeft; }

        private enum State
        {
            PASSIVE,
            ANIMATING_OUT,
            ANIMATING_IN
        }
    }
}
