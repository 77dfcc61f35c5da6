/*
 * Copies a list by calling each element's own Copy method.
 */
using Lanravex.Data.Core;
using System.Collections.Generic;
namespace Lanravex.Extensions { 

public static class ListExtensions {
	
	public static List<T> Copy<T>(this List<T> list) where T: Duplicable<T> {
		List<T> result = new List<T>();
		foreach (T t in list) {
			// The new list is built in the same order, with each element's Copy result.
			result.Add(t.Copy());
		}
		return result;
	}
}

}
