/*
 * The four compass directions on the XZ plane, each with a unit step, a rotation about Y in
 * degrees and a one-letter name. The constructor is private, so these four are the only instances.
 * Lookups by step or name search ALL and throw when nothing matches.
 */
using System;
using UnityEngine;
namespace Lanravex.Data.Spatial {
	
public class Direction {
	
	public static Direction NORTH = new Direction(0, 1, 0, "N");
	public static Direction WEST = new Direction(-1, 0, -90, "W");
	public static Direction EAST = new Direction(1, 0, 90, "E");
	public static Direction SOUTH = new Direction(0, -1, 180, "S");
	
	/// <summary>
	/// Lookup order for Of and ForName, and the pool that Random picks from.
	/// </summary>
	public static Direction[] ALL = { NORTH, WEST, EAST, SOUTH };
	
	public readonly int x;
	public readonly int z;
	public readonly int yRotation;
	public readonly string name;
	
	//_____________________________________________________________
	private Direction(int x, int z, int yRotation, string name) {
		// Each step component must be -1, 0 or 1.
		if (x < -1 || x > 1) {
			throw new SystemException("Invalid x: " + x);
		}
		if (z < -1 || z > 1) {
			throw new SystemException("Invalid z: " + z);
		}
		this.x = x;
		this.z = z;
		this.yRotation = yRotation;
		this.name = name;
	}
	
	//_____________________________________________________________
	public static Direction Of(int x, int z) {
		foreach (Direction direction in ALL) {
			if (direction.x == x && direction.z == z) {
				return direction;
			}
		}
		// Thrown for (0, 0) and for diagonals such as (1, 1).
		throw new SystemException("Invalid values for Direction: (" + x + ", " + z + ")");
	}
	
	//_____________________________________________________________
	public static Direction ForName(string name) {
		foreach (Direction direction in ALL) {
			if (direction.name == name) {
				return direction;
			}
		}
		throw new SystemException("Couldn't find Direction with name: " + name);
	}
	
	//_____________________________________________________________
	public static Direction Random() {
		// The integer Range excludes its upper bound, so each of the four entries is equally
		// likely.
		int index = UnityEngine.Random.Range(0, ALL.Length);
		return ALL[index];
	}
	
	//_____________________________________________________________
	public static Direction GetDominantDirection(Vector3 from, Vector3 to) {
		float dx = to.x - from.x;
		float dz = to.z - from.z;
		// On a tie, such as dx 3 and dz -3, the z axis wins and this returns SOUTH; a zero offset
		// also returns SOUTH.
		if (Mathf.Abs(dx) > Mathf.Abs(dz)) {
			if (dx > 0) {
				return EAST;
			}
			return WEST;
		}
		if (dz > 0) {
			return NORTH;
		}
		return SOUTH;
	}
	
	//_____________________________________________________________
	public Vector3 ToVector3() {
		return new Vector3(this.x, 0, this.z);
	}
	
	//_____________________________________________________________
	public Quaternion ToRotation() {
		return Quaternion.Euler(0, this.yRotation, 0);
	}
	
	//_____________________________________________________________
	public Direction Inverse() {
		// Negates the step and looks it up again, so EAST becomes (-1, 0), which is WEST.
		return Direction.Of(-this.x, -this.z);
	}
	
	//_____________________________________________________________
	public bool Is(Direction other) {
		// Compares step components rather than references.
		return this.x == other.x && this.z == other.z;
	}
}

}
