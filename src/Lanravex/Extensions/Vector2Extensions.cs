/*
 * Returns modified copies of a Vector2 with one component replaced or offset.
 */
using UnityEngine;
namespace Lanravex.Extensions {
	
public static class Vector2Extensions { 
	
	//______________________________________________________________________________
	public static Vector2 WithX(this Vector2 vector, float x) {
		// Vector2 is a struct, so the original vector is unchanged and the caller must assign the
		// result, as in anchoredPosition.WithY.
		return new Vector2(x, vector.y);
	}
		
	//______________________________________________________________________________
	public static Vector2 WithY(this Vector2 vector, float y) {
		return new Vector2(vector.x, y);
	}
		
	//______________________________________________________________________________
	public static Vector2 OffsetX(this Vector2 vector, float dx) {
		// Adds to x and keeps y; (1, 2) offset by 3 gives (4, 2).
		return new Vector2(vector.x + dx, vector.y);
	}
		
	//______________________________________________________________________________
	public static Vector2 OffsetY(this Vector2 vector, float dy) {
		return new Vector2(vector.x, vector.y + dy);
	}
}

}
