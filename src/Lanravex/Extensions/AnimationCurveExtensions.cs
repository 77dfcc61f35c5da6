/*
 * Checks whether an AnimationCurve has any keys.
 */
using UnityEngine;
namespace Lanravex.Extensions {

public static class AnimationCurveExtensions {

	public static bool IsNotEmpty(this AnimationCurve curve) {
		return curve.keys.Length > 0;
	}
}

}
