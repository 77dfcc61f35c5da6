/*
 * Clamps floats to a pair of bounds or to a Span.
 */
using Lanravex.Data.Core;
using System;
namespace Lanravex.Extensions {

public static class FloatExtensions {
		
	public static float Clamp(this float value, Span span) {
		// Using Min and Max lets a downward Span clamp correctly; 12 clamped to Span(10, 0) gives
		// 10.
		float min = span.Min();
		float max = span.Max();
		return Clamp(value, min, max);
	}
		
	public static float Clamp(this float value, float min, float max) {
		return value < min ? min : value > max ? max : value; 
	}
}

}
