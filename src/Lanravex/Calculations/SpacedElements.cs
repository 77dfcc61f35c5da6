/*
 * Computes positions for a row or column of evenly spaced elements centred on zero.
 */
namespace Lanravex.Calculations {
	
public static class SpacedElements {
	
	//_____________________________________________________________
	public static float GetStartOffsetX(float spacing, int count) {
		// For example, spacing 2 and count 3 gives (3 - 1) * -2 / 2 = -2, so the elements sit at
		// -2, 0 and 2.
		return (count - 1) * -spacing / 2;
	}
		
	//_____________________________________________________________
	public static float GetStartOffsetY(float spacing, int count) {
		// Negated so that vertical runs start at the top and move down.
		return -GetStartOffsetX(spacing, count);
	}
		
	//_____________________________________________________________
	public static float GetSpacingFirstToLast(int elementCount, float eachSpacing) {
		return (elementCount - 1) * eachSpacing;
	}
}

}
