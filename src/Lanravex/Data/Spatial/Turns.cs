/*
 * Finds the shortest signed turn between two angles in degrees.
 */
namespace Lanravex.Data.Spatial {
	
public static class Turns {
	
	//________________________________________________________________
	public static int GetTurnDeltaPreferringRight(int fromAngle, int toAngle) {
		int delta = toAngle - fromAngle;
		// Brings the difference into the range above -180 and up to 180; from 350 to 10 gives
		// -340, which becomes 20.
		while (delta <= -180) {
			delta += 360;
		}
		// A half turn always comes out as +180, never -180; from 90 to -90 gives -180, which
		// becomes 180.
		while (delta > 180) {
			delta -= 360;
		}
		return delta;
	}
}

}
