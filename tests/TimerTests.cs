/*
 * Pins the timing rules of ProgressTimer, LoopTimer, CountdownTimer, the Curve easings and
 * ProgressCurve by feeding exact time steps and checking progress, phase and spill. A timer runs a
 * delay, then its duration shaped by a curve, then a linger that holds the end value. Time stepped
 * past the end is kept as spill. Reversed timers run the curve back from the value they start at.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TimerTests
    {
        [Fact]
        public void ProgressTimerRunsDelayDurationAndLinger()
        {
            // Delay 0.5 s, duration 1 s and linger 0.2 s, so the timer ends at 1.7 s.
            var t = ProgressTimer.Custom(0.5f, 1, 0.2f, Curve.LINEAR);
            Assert.True(t.IsInDelayPhase());
            Assert.Equal(0, t.UpdateAndGetProgress(0.25f));
            // At 1.0 s the timer is 0.5 s into its 1 s run, so linear progress is 0.5.
            Assert.Equal(0.5, t.UpdateAndGetProgress(0.75f), 4);
            Assert.True(t.IsInProgress());
            // At 1.6 s the run ended at 1.5 s, so the timer lingers at progress 1 but is not done
            // until 1.7 s.
            t.Update(0.6f);
            Assert.True(t.IsLingering());
            Assert.Equal(1, t.GetProgress());
            Assert.False(t.IsDone());
            // At 2.0 s it is done, with 2.0 - 1.7 = 0.3 s of spill.
            t.Update(0.4f);
            Assert.True(t.IsDone());
            Assert.Equal(0.3, t.GetSpillTime(), 4);
            Assert.Equal(1.7, t.GetTotalDuration(), 4);
            t.Restart();
            Assert.True(t.IsInDelayPhase());
        }

        [Theory]
        [InlineData(-1, 1, 0)]
        [InlineData(0, 0, 0)]
        [InlineData(0, 1, -1)]
        public void ProgressTimerRejectsInvalidTimes(float delay, float duration, float linger)
        {
            // A negative delay, a zero duration and a negative linger all throw.
            Assert.Throws<SystemException>(() => ProgressTimer.Custom(delay, duration, linger, Curve.LINEAR));
        }

        [Fact]
        public void ProgressTimerReversedInPlaceContinuesFromTheSameValue()
        {
            var t = ProgressTimer.Custom(1, 2, 0.5f, Curve.SINE_IN);
            // 1.5 s puts the timer 0.5 s into its 2 s run.
            t.Update(1.5f);
            // The reversed timer starts from the same eased value and runs back to 0; a spill of
            // -1.5 means 1.5 s remain, and exactly that much finishes it.
            var r = t.ReversedInPlace();
            Assert.Equal(t.GetProgress(), r.GetProgress(), 4);
            Assert.True(r.IsInProgress());
            Assert.Equal(-1.5, r.GetSpillTime(), 4);
            r.Update(1.5f);
            Assert.True(r.IsDone());
            Assert.Equal(0, r.GetProgress(), 4);
            // The variant without lingering keeps the value but reports a total of 2.5 s.
            var w = t.ReversedInPlaceWithoutLingering();
            Assert.Equal(t.GetProgress(), w.GetProgress(), 4);
            Assert.Equal(2.5, w.GetTotalDuration(), 4);
        }

        [Fact]
        public void LoopTimerCarriesSpillThroughLoopsIntoLinger()
        {
            // Three 1 s loops with no delay and a 0.5 s linger; at 2.5 s the timer is halfway
            // through the third loop.
            var t = new LoopTimer(3, 0, 0, 1, 0, 0.5f, Curve.LINEAR);
            t.Update(2.5f);
            Assert.Equal(0.5, t.GetProgress(), 4);
            // At 3.25 s the loops are over but the linger runs to 3.5 s; at 3.55 s the timer is
            // done with 0.05 s of spill.
            t.Update(0.75f);
            Assert.False(t.IsDone());
            t.Update(0.3f);
            Assert.True(t.IsDone());
            Assert.Equal(0.05, t.GetSpillTime(), 3);
            // Restart clears both the done state and the progress.
            t.Restart();
            Assert.False(t.IsDone());
            Assert.Equal(0, t.GetProgress());
        }

        [Fact]
        public void LoopTimerWithZeroLoopsRunsForeverAfterItsDelay()
        {
            // With a zero loop count and a 1 s delay, progress stays at 0 for the first second.
            var t = new LoopTimer(0, 1, 0, 1, 0, 0, Curve.LINEAR);
            t.Update(0.5f);
            Assert.Equal(0, t.GetProgress());
            t.Update(0.75f);
            // At 1.25 s the timer is 0.25 s into its first loop.
            Assert.Equal(0.25, t.GetProgress(), 4);
            t.Update(10.5f);
            // At 11.75 s it is 10.75 s past the delay, 0.75 of the way through the current loop,
            // and still not done.
            Assert.Equal(0.75, t.GetProgress(), 3);
            Assert.False(t.IsDone());
        }

        [Theory]
        [InlineData(-1, 0)]
        [InlineData(0, -1)]
        public void LoopTimerRejectsNegativeDelayOrLinger(float delay, float linger)
        {
            // A loop timer throws on a negative delay or a negative linger too.
            Assert.Throws<SystemException>(() => new LoopTimer(1, delay, 0, 1, 0, linger, Curve.LINEAR));
        }

        [Fact]
        public void CountdownTimerHidesOvershootAndRestartsWithLatestDuration()
        {
            var t = new CountdownTimer(2);
            t.Update(1.5f);
            // For a 2 s countdown, 0.5 s is left after 1.5 s, a fraction of 0.25.
            Assert.Equal(0.25, t.GetFractionLeft(), 4);
            t.Update(1);
            Assert.True(t.IsDone());
            // Overshooting by 0.5 s still reports 0 s left, not a negative time.
            Assert.Equal(0, t.GetTimeLeft());
            t.Update(5);
            // Even after 5 more seconds, EnsureTimeLeftAtLeast brings the timer back to 0.5 s left
            // and not done.
            t.EnsureTimeLeftAtLeast(0.5f);
            Assert.False(t.IsDone());
            Assert.Equal(0.5, t.GetTimeLeft(), 4);
            t.StartWithDuration(4);
            t.Update(1);
            // Restart uses the latest duration, 4 s, not the first one of 2 s.
            t.Restart();
            Assert.Equal(4, t.GetTimeLeft());
            Assert.Equal(1, t.GetFractionLeft());
        }

        [Fact]
        public void CurvesEaseBetweenZeroAndOneAndReverse()
        {
            // 0.293 and 0.707 are 1 - cos(π/4) and sin(π/4); the in-out curve is 0.5 at its
            // midpoint.
            Assert.Equal(0.293, Curve.SINE_IN.GetValue(0.5f), 3);
            Assert.Equal(0.707, Curve.SINE_OUT.GetValue(0.5f), 3);
            Assert.Equal(0.5, Curve.SINE_IN_OUT.GetValue(0.5f), 4);
            foreach (var c in new[] { Curve.LINEAR, Curve.SINE_IN, Curve.SINE_OUT, Curve.SINE_IN_OUT })
            {
                // Every curve maps 0 to 0 and 1 to 1.
                Assert.Equal(0, c.GetValue(0), 4);
                Assert.Equal(1, c.GetValue(1), 4);
            }
            var r = Curve.SINE_IN.Reverse();
            // The reversed curve at x gives the original at 1 - x, as the 0.2 and 0.8 pair shows,
            // and reversing twice returns the same instance.
            Assert.Equal(Curve.SINE_IN.GetValue(0.2f), r.GetValue(0.8f), 5);
            Assert.Same(Curve.SINE_IN, r.Reverse());
        }

        [Fact]
        public void ProgressCurveTimersFollowTheAnimationCurve()
        {
            // A linear curve with a 0.5 s delay, 1 s duration and 0.5 s linger, 2 s in all.
            var c = new ProgressCurve { duration = 1, delay = 0.5f, linger = 0.5f, curve = AnimationCurve.Linear(0, 0, 1, 1) };
            var f = c.CreateTimer();
            f.Update(0.75f);
            // 0.75 s is 0.25 s into the run, so progress is 0.25.
            Assert.Equal(0.25, f.GetProgress(), 3);
            // Stretched to 3 s, the reversed timer starts at 1. Reading 0.75 at 1.75 s means its
            // run began at 1.5 s, so the extra second comes before the run.
            var r = c.CreateReversedTimerWithTotalDuration(3);
            Assert.Equal(3, r.GetTotalDuration(), 4);
            Assert.Equal(1, r.GetProgress(), 4);
            r.Update(1.75f);
            Assert.Equal(0.75, r.GetProgress(), 3);
            // Asking for 1 s, shorter than the natural 2 s, still gives 2 s.
            Assert.Equal(2, c.CreateReversedTimerWithTotalDuration(1).GetTotalDuration(), 4);
            // Without a requested total, the reversed timer keeps the 0.5 s delay and is 0.25 s
            // into the run at 0.75 s, reading 0.75.
            var s = c.CreateReversedTimer();
            s.Update(0.75f);
            Assert.Equal(0.75, s.GetProgress(), 3);
        }
    }
}
