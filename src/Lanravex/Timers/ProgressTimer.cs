/*
 * Tracks time through a delay, a main duration and a linger, and maps progress through the main
 * duration onto a Curve. time starts at minus the delay, so it crosses 0 when the main phase
 * begins. Progress is 0 before that, rises over the duration and stays 1 while lingering. Callers
 * feed elapsed time with Update, and GetSpillTime reports how far past the end the timer has run
 * so it can be carried into what follows.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.Extensions;

namespace Lanravex.Timers {
    public class ProgressTimer {
        private float delay;
        private float duration;
        private float linger;
        private Curve curve;

        private float time;

        private ProgressTimer(float delay, float duration, float linger, Curve curve) {
            if (delay < 0) {
                throw new SystemException("Invalid delay: " + delay);
            }

            // The constructor requires a strictly positive duration because GetLinearProgress
            // divides by it.
            if (duration <= 0) {
                throw new SystemException("Invalid duration: " + duration);
            }

            if (linger < 0) {
                throw new SystemException("Invalid linger: " + linger);
            }

            this.delay = delay;
            this.duration = duration;
            this.linger = linger;
            this.curve = curve;

            this.time = delay > 0 ? -delay : 0;
        }

        public static ProgressTimer Instant(float duration, Curve curve) {
            return new ProgressTimer(0, duration, 0, curve);
        }

        public static ProgressTimer Delayed(float delay, float duration, Curve curve) {
            return new ProgressTimer(delay, duration, 0, curve);
        }

        public static ProgressTimer Lingering(float duration, float linger, Curve curve) {
            return new ProgressTimer(0, duration, linger, curve);
        }

        public static ProgressTimer Custom(float delay, float duration, float linger, Curve curve) {
            return new ProgressTimer(delay, duration, linger, curve);
        }

        public float GetProgress() {
            return curve.GetValue(GetLinearProgress());
        }

        public float GetLinearProgress() {
            if (time <= 0) {
                return 0f;
            }

            if (time >= duration) {
                return 1f;
            }

            return time / duration;
        }

        public bool IsInDelayPhase() {
            return time < 0;
        }

        public bool IsInProgress() {
            return time >= 0 && time < duration;
        }

        public bool IsLingering() {
            return time >= duration && !IsDone();
        }

        public bool IsDone() {
            return time >= duration + linger;
        }

        /// <summary>
        /// Spill is negative until the timer is done; with duration 1, linger 0 and time 1.3, it is
        /// 0.3.
        /// </summary>
        public float GetSpillTime() {
            return time - (duration + linger);
        }

        public float GetTotalDuration() {
            return delay + duration + linger;
        }

        public void Restart() {
            time = delay > 0 ? -delay : 0;
        }

        public void RestartWithNewDuration(float duration) {
            this.duration = duration;
            Restart();
        }

        public void Update(float deltaTime) {
            time += deltaTime;
        }

        public float UpdateAndGetProgress(float deltaTime) {
            Update(deltaTime);
            return GetProgress();
        }

        public ProgressTimer ReversedInPlace() {
            return ReversedInPlace(delay);
        }

        public ProgressTimer ReversedInPlaceWithoutLingering() {
            return ReversedInPlace(0);
        }

        /// <summary>
        /// Builds a timer running the other way with the curve reversed, taking this timer's linger
        /// as its delay and the given value as its linger (the old delay, or 0 without lingering).
        /// It is set at the mirrored point. Example: with delay 1, duration 2, linger 0.5 and time
        /// 0.5, 1.5 of 3.5 has elapsed, so the new timer (delay 0.5, linger 1) is advanced by 2.0
        /// to time 1.5, turning linear progress 0.25 into 0.75.
        /// </summary>
        private ProgressTimer ReversedInPlace(float linger) {
            var reversed = new ProgressTimer(this.linger, duration, linger, curve.Reverse());

            var totalDuration = GetTotalDuration();
            var timeSinceDelayStart = delay + time;
            var clippedTime = timeSinceDelayStart.Clamp(0, totalDuration);

            var reversedSpill = totalDuration - clippedTime;

            reversed.Update(reversedSpill);

            return reversed;
        }
    }
}
