/*
 * A curve that reads another curve backwards.
 */
using UnityEngine;
namespace Lanravex.Data.Curves {
	
public class ReversedCurve : Curve {
	
	private Curve curve;
	
	//_____________________________________________________________
	public ReversedCurve(Curve curve) {
		this.curve = curve;
	}
		
	//_____________________________________________________________
	public override float GetValue(float progress) {
		// Progress 0 reads the inner curve at 1 and progress 1 reads it at 0.
		return this.curve.GetValue(1 - progress);
	}
		
	//_____________________________________________________________
	public override Curve Reverse() {
		// Reversing again returns the wrapped curve, so double reversal does not nest wrappers.
		return this.curve;
	}
}

}
