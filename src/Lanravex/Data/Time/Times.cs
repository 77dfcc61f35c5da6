/*
 * Works with UTC times stored as tick counts, one tick being 100 nanoseconds. The methods measure
 * time left or passed in ticks or whole seconds and format a number of seconds as compact clock
 * text.
 */
using System;
namespace Lanravex.Data.Time {
	
public static class Times {
		
	//_________________________________________________________________
	public static long Now() {
		return DateTime.UtcNow.Ticks;
	}
		
	//_________________________________________________________________
	public static bool HavePassed(long time) {
		return Times.Now() >= time;
	}
		
	//_________________________________________________________________
	public static long RemainingTicksTo(long time) {
		// Clamped at 0, so a time already passed reports no time left.
		return Math.Max(0, time - Times.Now());
	}
		
	//_________________________________________________________________
	public static long RemainingSecondsTo(long time) {
		// Integer division drops the fraction, so 1.9 seconds left reports as 1.
		return Times.RemainingTicksTo(time) / TimeSpan.TicksPerSecond;
	}
		
	//_________________________________________________________________
	public static DateTime ToDateTime(long ticks) {
		return new DateTime(ticks, DateTimeKind.Utc);
	}
		
	//_________________________________________________________________
	public static long SecondsSince(long time) {
		// For a time in the future the result is negative.
		return (Times.Now() - time) / TimeSpan.TicksPerSecond;
	}
		
	//_________________________________________________________________
	public static string ToHmsText(long seconds) {
		long secondsPart = (seconds % 60);
			
		long minutesTotal = seconds / 60;
		long minutesPart = minutesTotal % 60;
			
		long hoursTotal = minutesTotal / 60;
			
		// Each part appears only when a larger part is present or it is non-zero, and leading
		// parts are not padded; 3725 gives 1:02:05, 125 gives 2:05, 7 gives 7 and 60 gives 1:00.
		string result = hoursTotal > 0 ? "" + hoursTotal + ":" : String.Empty;
		result += hoursTotal > 0 ? minutesPart.ToString("D2") + ":" : minutesPart > 0 ? "" + minutesPart + ":" : String.Empty;
		// Seconds always appear, and are padded to two digits only when something precedes them.
		result += hoursTotal > 0 || minutesPart > 0 ? secondsPart.ToString("D2") : "" + secondsPart;
		return result;
	}
}

}
