/*
 * Classifies a TextAnchor by its horizontal column alone and ignores the vertical row, so each
 * test accepts the Upper, Middle and Lower variant of one column.
 */
using UnityEngine;

namespace Lanravex.Extensions
{

    public static class TextAnchorExtensions
    {
        /// <summary>
        /// For any defined TextAnchor value, exactly one of the three tests returns true.
        /// </summary>
        public static bool IsLeftAligned(this TextAnchor textAnchor)
        {
            return textAnchor == TextAnchor.LowerLeft || textAnchor == TextAnchor.MiddleLeft || textAnchor == TextAnchor.UpperLeft;
        }

        public static bool IsCenteredHorizontally(this TextAnchor textAnchor)
        {
            return textAnchor == TextAnchor.LowerCenter || textAnchor == TextAnchor.MiddleCenter || textAnchor == TextAnchor.UpperCenter;
        }

        public static bool IsRightAligned(this TextAnchor textAnchor)
        {
            return textAnchor == TextAnchor.LowerRight || textAnchor == TextAnchor.MiddleRight || textAnchor == TextAnchor.UpperRight;
        }
    }

}
