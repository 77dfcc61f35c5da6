/*
 * Formats a dictionary as key=value pairs for logs.
 */
using System;
using System.Collections.Generic;
namespace Lanravex.Extensions {
public static class DictionaryExtensions {
	
	public static string DebugOutput<T, U>(this Dictionary<T, U> dictionary) {
		string result = string.Empty;
		foreach (T key in dictionary.Keys) {
			result += key + "=" + dictionary[key] + ", ";
		}
		// Removes the trailing separator; an empty dictionary gives an empty string.
		if (result.EndsWith(", ")) {
			result = result.Substring(0, result.Length - 2);
		}
		return result;
	}
}

}
