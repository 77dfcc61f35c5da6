/*
 * Base for easing curves that map progress to a value, with shared instances for the standard
 * shapes.
 */
using UnityEngine;
namespace Lanravex.Data.Curves {
	
public abstract class Curve {
	
	/// <summary>
	/// Shared static instances; the curves hold no state, so one object serves every caller.
	/// </summary>
	public static Curve LINEAR = new LinearCurve();
	public static Curve SINE_IN = new SineInCurve();
	public static Curve SINE_OUT = new SineOutCurve();
	public static Curve SINE_IN_OUT = new SineInOutCurve();
		
	protected Curve() {
	}
		
	//_____________________________________________________________
	public virtual Curve Reverse() {
		// Wraps this curve so progress is read backwards.
		return new ReversedCurve(this);
	}
		
	//_____________________________________________________________
	public abstract float GetValue(float progress);
}

}
