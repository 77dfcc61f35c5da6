/*
 * A float range with helpers to interpolate across it, sample it at random, measure progress in
 * it, scale it and find its lower and upper ends.
 */
using Lanravex.Calculations;
using System;
using UnityEngine;
namespace Lanravex.Data.Core {
	
[Serializable]
public class Span {
	
	public float from;
	public float to;
	
	//_________________________________________________________________________
	public Span(float from, float to) {
		this.from = from;
		this.to = to;
	} 
	
	//_________________________________________________________________________
	public static Span Symmetric(float positiveValue) {
		// For example, 3 gives the range -3 to 3.
		return new Span(-positiveValue, positiveValue);
	}
	
	//_________________________________________________________________________
	public static Span Flat(float value) {
		return new Span(value, value);
	}
	
	//_________________________________________________________________________
	public float Delta() {
		return this.to - this.from;
	}
	
	//_________________________________________________________________________
	public float Randomize() {
		// A flat range returns its only value without calling the random generator.
		if (this.from == this.to) {
			return this.from;
		}
		// Min and Max keep the call valid when the range runs downward.
		return UnityEngine.Random.Range(this.Min(), this.Max()); 
	}
	
	//_________________________________________________________________________
	public float InterpolateDiscrete(int index, int count) {
		if (count > 1) {
			// Spreads count items evenly from the first end to the last; for 0 to 10 with count 5,
			// index 2 gives 2 / 4 = 0.5, which is 5.
			float unclampedRelativeIndex = (float)(index) / (float)(count - 1);
			return Mathf.LerpUnclamped(this.from, this.to, unclampedRelativeIndex);
		}
		// With one item, or none, the first end is used.
		return this.from;
	}
	
	//_________________________________________________________________________
	public float Interpolate(float progress) {
		return Mathf.LerpUnclamped(this.from, this.to, progress);
	}
	
	//_________________________________________________________________________
	public float GetProgress(float value) {
		return Maths.GetProgressWithinSpan(value, this.from, this.to);
	}
	
	//_________________________________________________________________________
	public Span Multiply(float factor) {
		return new Span(factor * this.from, factor * this.to);
	}
	
	//_________________________________________________________________________
	public Span Multiply(Span other) {
		// Multiplies end by end, giving from * other.from and to * other.to.
		return new Span(this.from * other.from, this.to * other.to);
	}
	
	//_________________________________________________________________________
	public float Min() {
		return Math.Min(this.from, this.to);
	} 
	
	//_________________________________________________________________________
	public float Max() {
		return Math.Max(this.from, this.to);
	} 
}

}
