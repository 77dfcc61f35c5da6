/*
 * Serialized links to the neighbouring objects in each compass direction, read and written by
 * Direction.
 */
using System;
using UnityEngine;
namespace Lanravex.Data.Spatial {
	
[Serializable]
public class Neighbors {
	
	public GameObject north;
	public GameObject west;
	public GameObject east;
	public GameObject south;
	
	//_________________________________________________________________
	public Neighbors() {
	}

	//_________________________________________________________________
	public GameObject GetForDirectionOrNull(Direction direction) {
		// Matching with Is compares step components, so any Direction with a north step selects
		// the north slot.
		if (direction.Is(Direction.NORTH)) {
			return this.north;
		} else if (direction.Is(Direction.WEST)) {
			return this.west;
		} else if (direction.Is(Direction.EAST)) {
			return this.east;
		} else if (direction.Is(Direction.SOUTH)) {
			return this.south;
		}
		return null;
	}

	//_________________________________________________________________
	public void SetForDirection(Direction direction, GameObject value) {
		if (direction.Is(Direction.NORTH)) {
			this.north = value;
		} else if (direction.Is(Direction.WEST)) {
			this.west = value;
		} else if (direction.Is(Direction.EAST)) {
			this.east = value;
		} else if (direction.Is(Direction.SOUTH)) {
			this.south = value;
		} else {
			// Setting has no null result to fall back on, so an unmatched direction raises an
			// exception.
			throw InvalidDirectionException(direction);
		}
	}
	
	//_________________________________________________________________
	public Direction GetDirectionOfOrNull(GameObject value) {
		// This check comes first because a null value would otherwise match any empty slot and
		// report that direction.
		if (value == null) {
			return null;
		}
		// If the same object fills more than one slot, the first match in the order north, west,
		// east, south is returned.
		if (value == this.north) {
			return Direction.NORTH;
		} else if (value == this.west) {
			return Direction.WEST;
		} else if (value == this.east) {
			return Direction.EAST;
		} else if (value == this.south) {
			return Direction.SOUTH;
		}
		return null;
	}
	
	//_________________________________________________________________
	private static Exception InvalidDirectionException(Direction direction) {
		return new SystemException(
			"Invalid DirectionVector supplied: " + direction.x + ", " + direction.z
		);
	}
}

}
