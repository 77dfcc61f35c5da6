/*
 * Maps a value to its relative position between two bounds, clamped to the range 0 to 1, in either
 * direction.
 */
namespace Lanravex.Calculations {
	
public static class Maths {
	
	//_____________________________________________________________
	public static float GetProgressWithinSpan(float value, float from, float to) {
		if (from == to) {
			return 0;
		}
		// The bounds may run downward, so each clamp is checked for both orders; for example, from
		// 20 to 10 with value 15 gives (15 - 20) / -10 = 0.5.
		if (from < to && value <= from) {
			return 0;
		}
		if (from > to && value >= from) {
			return 0;
		}
		if (from < to && value >= to) {
			return 1;
		}
		if (from > to && value <= to) {
			return 1;
		}
		float delta = to - from;
		if (delta == 0) {
			return 0;
		}
		return (value - from) / delta;
	}
}

}
