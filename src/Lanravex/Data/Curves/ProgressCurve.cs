/*
 * Inspector settings for a one-shot animation with a wait before and a hold after it, producing
 * forward or reversed timers.
 */
using Lanravex.Timers;
using System;
using UnityEngine;
namespace Lanravex.Data.Curves {

[Serializable]
public class ProgressCurve {

	public float duration = 1;
	public AnimationCurve curve;
	public float delay;
	public float linger;
	
	//_____________________________________________________________
	public float TotalDuration() {
		// For example, delay 0.2, duration 1 and linger 0.3 give 1.5.
		return this.delay + this.duration + this.linger;
	}
	
	//_____________________________________________________________
	public ProgressTimer CreateTimer() {
		return ProgressTimer.Custom(this.delay, this.duration, this.linger, new UnityCurve(this.curve));
	}
	
	//_____________________________________________________________
	public ProgressTimer CreateReversedTimer() {
		// The reversed timer swaps delay and linger and plays the curve backwards, so it mirrors
		// the forward one.
		return ProgressTimer.Custom(this.linger, this.duration, this.delay, new UnityCurve(this.curve).Reverse());
	}
	
	//_____________________________________________________________
	public ProgressTimer CreateReversedTimerWithTotalDuration(float reverseDuration) {
		// Pads the start so the reversed timer lasts reverseDuration in total; with a total of 1.5
		// and reverseDuration 2, the 0.5 pad makes the first argument 0.8. When reverseDuration is
		// shorter, no padding is added.
		float prependedDuration = Math.Max(0, reverseDuration - this.TotalDuration());
		return ProgressTimer.Custom(prependedDuration + this.linger, this.duration, this.delay, 
		                            new UnityCurve(this.curve).Reverse());
	}
}

}
