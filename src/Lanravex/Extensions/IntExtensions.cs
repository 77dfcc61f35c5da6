/*
 * Clamps an int to a minimum and a maximum.
 */
namespace Lanravex.Extensions {
public static class IntExtensions {
	
	public static int Clamp(this int value, int minimum, int maximum) {
		return value < minimum ? minimum : value > maximum ? maximum : value; 
	}
}

}
