/*
 * The standard easing shapes and an adapter for the Unity AnimationCurve.
 */
using UnityEngine;
namespace Lanravex.Data.Curves {
	
class LinearCurve : Curve {
		
	//_____________________________________________________________
	public LinearCurve() {
	}
		
	//_____________________________________________________________
	public override float GetValue(float progress) {
		// The identity map, so the value moves at a steady rate.
		return progress;
	}
}
	
class SineInCurve : Curve {
		
	//_____________________________________________________________
	public SineInCurve() {
	}

	//_____________________________________________________________
	public override float GetValue(float progress) {
		// Starts slow and ends fast; 0 gives sin(3π/2) + 1 = 0, 0.5 gives about 0.29 and 1 gives
		// 1.
		return Mathf.Sin(3 * Mathf.PI / 2 + progress * Mathf.PI / 2) + 1;
	}
}
	
class SineOutCurve : Curve {

	//_____________________________________________________________
	public SineOutCurve() {
	}
		
	//_____________________________________________________________
	public override float GetValue(float progress) {
		// Starts fast and ends slow; 0.5 gives sin(π/4), about 0.71.
		return Mathf.Sin(progress * Mathf.PI / 2);
	}
}
	
class SineInOutCurve : Curve {

	//_____________________________________________________________
	public SineInOutCurve() {
	}
		
	//_____________________________________________________________
	public override float GetValue(float progress) {
		// Slow at both ends; 0, 0.5 and 1 give 0, 0.5 and 1.
		return (Mathf.Sin(-Mathf.PI / 2 + progress * Mathf.PI) + 1) / 2;
	}
}
	
public class UnityCurve : Curve {
	
	private AnimationCurve animationCurve;
	
	//_____________________________________________________________
	public UnityCurve(AnimationCurve animationCurve) {
		this.animationCurve = animationCurve;
	}
		
	//_____________________________________________________________
	public override float GetValue(float progress) {
		// Uses the AnimationCurve's own keys, so its values need not stay within 0 to 1.
		return this.animationCurve.Evaluate(progress);
	}
}

}
