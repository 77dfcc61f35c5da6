/*
 * Joins a sequence's ToString values with commas for readable output.
 */
using System.Collections.Generic;
using System.Linq;
namespace Lanravex.Extensions {
public static class IEnumerableExtensions {
	
	public static string ToReadableString<T>(this IEnumerable<T> enumerable) {
		// Every element must be non-null, since ToString is called on each one.
		return string.Join(", ", enumerable.Select(element => element.ToString()).ToArray());
	}
}

}
