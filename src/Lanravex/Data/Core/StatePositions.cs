/*
 * Pairs the positions for an element's active and inactive states.
 */
using UnityEngine;
namespace Lanravex.Data.Core {
	
public class StatePositions {
	
	public Vector2 active;
	public Vector2 inactive;
		
	//_________________________________________________________________________
	public StatePositions(Vector3 active, Vector3 inactive) {
		// The Vector3 arguments convert implicitly to Vector2, so their z values are dropped.
		this.active = active;
		this.inactive = inactive;
	}
}

}
