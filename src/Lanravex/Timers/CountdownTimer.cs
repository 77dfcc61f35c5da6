/*
 * Counts a duration down by elapsed time. It is done at zero or below, and Restart reuses the last
 * duration set.
 */
using System;

namespace Lanravex.Timers {
    public class CountdownTimer {
        private float latestDuration;
        private float timeLeft;

        public CountdownTimer(float duration) {
            StartWithDuration(duration);
        }

        public void StartWithDuration(float duration) {
            latestDuration = duration;
            timeLeft = duration;
        }

        public void Update(float time) {
            // Once the timer is done, time stops being subtracted, so timeLeft goes below zero by
            // at most one step; GetTimeLeft clamps it to 0.
            if (!IsDone()) {
                timeLeft -= time;
            }
        }

        public bool IsDone() {
            return timeLeft <= 0;
        }

        public void Restart() {
            StartWithDuration(latestDuration);
        }

        /// <summary>
        /// This can lift a done timer back above zero, so it runs again.
        /// </summary>
        public void EnsureTimeLeftAtLeast(float minimumTimeLeft) {
            timeLeft = Math.Max(timeLeft, minimumTimeLeft);
        }

        public float GetTimeLeft() {
            return Math.Max(timeLeft, 0);
        }

        public float GetFractionLeft() {
            return GetTimeLeft() / latestDuration;
        }
    }
}
