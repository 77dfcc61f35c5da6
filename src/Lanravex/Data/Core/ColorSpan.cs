/*
 * Holds two colours and remembers the most recent blend between them.
 */
using UnityEngine;
namespace Lanravex.Data.Core {
	
public class ColorSpan {
	
	private Color first;
	private Color second;
	private Color current;
		
	//_________________________________________________________________________
	public ColorSpan(Color first, Color second) {
		this.first = first;
		this.second = second;
		// Before any Interpolate call, GetCurrent returns the first colour.
		this.current = first;
	}
		
	//_________________________________________________________________________
	public Color Interpolate(float progress) {
		// Unclamped, so progress outside 0 to 1 extrapolates past either colour; 0.5 gives the
		// midpoint.
		this.current = Color.LerpUnclamped(this.first, this.second, progress);
		return this.current;
	}
		
	//_________________________________________________________________________
	public Color GetCurrent() {
		return this.current;
	}
}

}
