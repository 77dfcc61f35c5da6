/*
 * Builds Vector3 values either from a single value or from a Vector2.
 */
using UnityEngine;

namespace Lanravex.Extensions
{

    public static class V3
    {
        public static Vector3 Uniform(float value)
        {
            return new Vector3(value, value, value);
        }

        /// <summary>
        /// The two-argument constructor leaves z at zero.
        /// </summary>
        public static Vector3 FromV2(Vector2 vector2)
        {
            return new Vector3(vector2.x, vector2.y);
        }
    }

}
