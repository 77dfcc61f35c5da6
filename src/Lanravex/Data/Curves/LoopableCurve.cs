/*
 * Inspector settings for a looping animation, turned into a timer on request.
 */
using Lanravex.Timers;
using System;
using UnityEngine;
namespace Lanravex.Data.Curves {
	
[Serializable]
public class LoopableCurve {
	
	public float duration = 1;
	public AnimationCurve curve;
	public int loops;
	public float delay;
	public float loopDelay;
	public float loopLinger;
	public float linger;
		
	//_____________________________________________________________
	public LoopTimer CreateTimer() {
		// Each call builds a new timer around the same AnimationCurve, wrapped as a UnityCurve.
		return new LoopTimer(this.loops, this.delay, this.loopDelay, this.duration, this.loopLinger, this.linger, 
		                     new UnityCurve(this.curve));
	}
}

}
