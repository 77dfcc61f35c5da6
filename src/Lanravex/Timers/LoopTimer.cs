/*
 * Runs a ProgressTimer repeatedly, optionally after a start delay and followed by a final linger;
 * a loops value of 0 means repeat forever. Update moves through DELAY, LOOPS and LINGER to DONE,
 * passing the spill time of each finished phase on to the next within the same call. Progress
 * always reads the inner loop timer, so it holds at its final value once a finite run ends.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.Extensions;

namespace Lanravex.Timers {
	public class LoopTimer {
		private enum State {
			DELAY,
			LOOPS,
			LINGER,
			DONE
		}

		private readonly int loops;
		private readonly ProgressTimer delayTimer;
		private readonly ProgressTimer loopTimer;
		private readonly ProgressTimer lingerTimer;

		private State state;
		private int loopsRemaining;

		public LoopTimer(int loops, float delay, float loopDelay, float duration, float loopLinger, float linger, Curve curve) {
			this.loops = loops;

			if (delay < 0) {
				throw new SystemException("Invalid delay: " + delay);
			}

			if (linger < 0) {
				throw new SystemException("Invalid linger: " + linger);
			}

			this.delayTimer = delay > 0 ? ProgressTimer.Instant(delay, Curve.LINEAR) : null;
			this.loopTimer = ProgressTimer.Custom(loopDelay, duration, loopLinger, curve);
			this.lingerTimer = linger > 0 ? ProgressTimer.Instant(linger, Curve.LINEAR) : null;

			Restart();
		}

		public void Restart() {
			loopsRemaining = loops;

			if (delayTimer != null) {
				delayTimer.Restart();
			}

			loopTimer.Restart();

			if (lingerTimer != null) {
				lingerTimer.Restart();
			}

			this.state = delayTimer != null ? State.DELAY : State.LOOPS;
		}

		public void Update(float time) {
			if (state == State.DELAY) {
				UpdateDelay(time);
			} else if (state == State.LOOPS) {
				UpdateLoop(time);
			} else if (state == State.LINGER) {
				UpdateLinger(time);
			}
		}

		private void UpdateDelay(float time) {
			delayTimer.Update(time);

			if (delayTimer.IsDone()) {
				state = State.LOOPS;
				Update(delayTimer.GetSpillTime());
			}
		}

		private void UpdateLoop(float time) {
			loopTimer.Update(time);

			// A finite count works like this: with loops 3, duration 1 and one update of 2.5, two
			// loops finish and restart with spills of 1.5 and 0.5. That leaves loopsRemaining at 1
			// and the timer halfway through the third loop.
			if (loops == 0) {
				HandleInfiniteLoops();
			} else {
				HandleFiniteLoops();
			}

			if (loops > 0 && loopsRemaining == 0) {
				if (lingerTimer != null) {
					state = State.LINGER;
					Update(loopTimer.GetSpillTime());
				} else {
					state = State.DONE;
				}
			}
		}

		private void HandleInfiniteLoops() {
			while (loopTimer.IsDone()) {
				var spillTime = loopTimer.GetSpillTime();
				loopTimer.Restart();

				loopTimer.Update(spillTime);
			}
		}

		private void HandleFiniteLoops() {
			while (loopTimer.IsDone()) {
				loopsRemaining--;

				// When the last loop ends, the timer is not restarted, so its spill time can seed
				// the linger phase.
				if (loopsRemaining > 0) {
					var spillTime = loopTimer.GetSpillTime();
					loopTimer.Restart();

					loopTimer.Update(spillTime);
				} else {
					break;
				}
			}
		}

		private void UpdateLinger(float time) {
			lingerTimer.Update(time);

			if (lingerTimer.IsDone()) {
				state = State.DONE;
			}
		}

		public float GetProgress() {
			return loopTimer.GetProgress();
		}

		public bool IsDone() {
			return state == State.DONE;
		}

		public float GetSpillTime() {
			return lingerTimer != null ? lingerTimer.GetSpillTime() : loopTimer.GetSpillTime();
		}
	}
}
