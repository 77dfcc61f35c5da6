/*
 * Returns copies of a colour with only the alpha changed.
 */
using UnityEngine;
namespace Lanravex.Extensions {

public static class ColorExtensions {
		
	//_____________________________________________________________
	public static Color WithAlpha(this Color color, float alpha) {
		// Color is a struct, so the caller's colour is left unchanged.
		return new Color(color.r, color.g, color.b, alpha);
	}
	
	//_____________________________________________________________
	public static Color Transparent(this Color color) {
		return new Color(color.r, color.g, color.b, 0);
	}
}

}
