/*
 * Returns a new string with the characters of text in reverse order, e.g. "abc" becomes "cba"; a
 * null text throws.
 */
using System;
using System.Linq;

namespace Lanravex.Extensions
{
    public static class StringExtensions
    {
        public static string ReverseCharacters(this string text)
        {
            char[] charArray = text.ToCharArray();

            Array.Reverse(charArray);

            return new string(charArray);
        }
    }

}
