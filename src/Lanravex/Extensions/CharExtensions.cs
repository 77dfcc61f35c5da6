/*
 * Tests whether a character is an ASCII letter; accented and other non-Latin letters return false.
 */
using UnityEngine;
namespace Lanravex.Extensions {
public static class CharExtensions {
		
	public static bool IsEnglishLetter(this char character) {
		return character >= 'A' && character <= 'Z' || character >= 'a' && character <= 'z'; 
	}
}

}
