/*
 * Builds a Vector2 with both components set to one value.
 */
using UnityEngine;

namespace Lanravex.Extensions
{

    public static class V2
    {
        public static Vector2 Uniform(float value)
        {
            return new Vector2(value, value);
        }
    }

}
