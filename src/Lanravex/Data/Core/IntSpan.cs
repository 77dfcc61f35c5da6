/*
 * An integer range that reports how far a value lies between its ends.
 */
using Lanravex.Calculations;
using System;
namespace Lanravex.Data.Core {
	
[Serializable]
public class IntSpan {
	
	public int from;
	public int to;
	
	//_________________________________________________________________________
	public IntSpan(int from, int to) {
		this.from = from;
		this.to = to;
	} 
	
	//_________________________________________________________________________
	public float GetProgress(int value) {
		// The ints widen to float; for example, from 0 to 4 with value 1 gives 0.25.
		return Maths.GetProgressWithinSpan(value, this.from, this.to);
	}
}

}
