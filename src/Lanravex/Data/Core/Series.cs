/*
 * Index sequences over a collection of a given size: in order, back and forth, random, or random
 * without an immediate repeat. Callers get a Series from the factory or a static method and call
 * Next with the current count; Series keeps the step counter and each subclass turns the step into
 * an index through ForN.
 */
using System;
namespace Lanravex.Data.Core {
	
public static class SeriesFactory {
	
	//__________________________________________________________________________
	public static Series Create(SeriesType type) {
		if (type == SeriesType.SEQUENTIAL) {
			return Series.Sequential();
		} else if (type == SeriesType.BOUNCE) {
			return Series.Bounce();
		} else if (type == SeriesType.RANDOM) {
			return Series.Random();
		} else if (type == SeriesType.RANDOM_NO_REPEAT) {
			return Series.RandomNoRepeat();
		}
		// Thrown for any SeriesType value not matched above.
		throw new SystemException("Invalid series type: " + type);
	}
}

public abstract class Series {
	
	/// <summary>
	/// Starts at -1 so the first Next call passes step 0.
	/// </summary>
	private int n = -1;
	
	protected Series() {
	}
	
	//______________________________________________________________________
	public static Series Sequential() {
		return new SequentialSeries();
	}
	
	//______________________________________________________________________
	public static Series Bounce() {
		return new BounceSeries();
	}
	
	//______________________________________________________________________
	public static Series Random() {
		return new RandomSeries();
	}
	
	//______________________________________________________________________
	public static Series RandomNoRepeat() {
		return new RandomNoRepeatSeries();
	}
	
	//______________________________________________________________________
	public int Next(int count) {
		this.n++;
		return this.ForN(count, this.n);
	}
	
	//______________________________________________________________________
	public abstract int ForN(int count, int n);
}

class SequentialSeries : Series {
	
	public SequentialSeries() {
	}
	
	public override int ForN(int count, int n) {
		// The count must be positive; a count of 0 divides by zero.
		return n % count;
	}
}

class BounceSeries : Series {
	
	public BounceSeries() {
	}
	
	public override int ForN(int count, int n) {
		// With one or two elements, going back and forth is the same as cycling.
		if (count <= 2) {
			return n % count;
		}
		// A full pass goes up and back down without repeating the ends; for count 4 the period is
		// 6 and steps 0 to 5 give 0, 1, 2, 3, 2, 1.
		int period = count * 2 - 2;
		int position = n % period;
		if (position >= count) {
			int delta = position - count;
			// Mirrors the downward half; for count 4, position 4 gives 4 - 0 - 2 = 2.
			position = count - delta - 2;
		}
		return position;
	}
}
	
class RandomSeries : Series {
	
	private System.Random random = new System.Random();
	
	public RandomSeries() {
	}
	
	public override int ForN(int count, int n) {
		// Ignores the step and picks uniformly from 0 to count - 1.
		return this.random.Next(count);
	}
}

class RandomNoRepeatSeries : Series {
	
	private System.Random random = new System.Random();
	private int previous = -1;
	
	public RandomNoRepeatSeries() {
	}
	
	public override int ForN(int count, int n) {
		if (count == 1) {
			return 0;
		}
		int result;
		if (this.previous < 0) {
			// The first pick has no previous value to avoid, so it draws from the full range.
			result = random.Next(count);
		} else {
			// Later picks draw from count - 1 values; a draw equal to the previous index is
			// replaced by count - 1, which that draw can't reach, so every index except the
			// previous one is equally likely.
			result = random.Next(count - 1);
		}
		if  (result == this.previous) {
			result = count - 1;
		}
		this.previous = result;
		return result;
	}
}

}
