/*
 * A queue of timed animation steps, played one at a time: only the front step's timer advances,
 * and its eased progress drives that step's animate callback. The two flags record what the
 * attempt did, for LevelMovement's end handling.
 */
using System;
using System.Collections.Generic;
using Lanravex.Data.Curves;
using Lanravex.Timers;

namespace Game.Moves
{
    /// <summary>
    /// One attempted move: its animation steps, played one after another, and what it did.
    /// </summary>
    public class MoveSequence
    {
        private readonly bool countsAsMove;
        private readonly bool falls;
        private readonly Queue<(ProgressTimer timer, Action<float> animate)> steps = new Queue<(ProgressTimer, Action<float>)>();

        public MoveSequence(bool countsAsMove, bool falls)
        {
            this.countsAsMove = countsAsMove;
            this.falls = falls;
        }

        public void AddStep(float duration, Action<float> animate)
        {
            // Each step gets its own timer, eased with a sine in-out curve.
            steps.Enqueue((ProgressTimer.Instant(duration, Curve.SINE_IN_OUT), animate));
        }

        public void Update(float deltaTime)
        {
            if (steps.Count > 0)
            {
                var step = steps.Peek();
                step.timer.Update(deltaTime);
                step.animate(step.timer.GetProgress());
                if (step.timer.IsDone())
                {
                    steps.Dequeue();
                    // Time left over from this step runs the next one.
                    float spillTime = step.timer.GetSpillTime();
                    if (spillTime > 0)
                    {
                        // A frame longer than what is left of a step goes on to the next one: 0.15
                        // seconds against 0.1 left ends that step and gives 0.05 to the next in
                        // the same frame.
                        Update(spillTime);
                    }
                }
            }
        }

        public bool IsDone()
        {
            // A sequence with no steps, such as a blocked swipe in the direction already faced, is
            // done at its first Update.
            return steps.Count == 0;
        }

        public bool CountsAsMove()
        {
            return countsAsMove;
        }

        public bool Falls()
        {
            return falls;
        }
    }
}
