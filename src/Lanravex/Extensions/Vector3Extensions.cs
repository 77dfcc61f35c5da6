/*
 * Returns copies of a Vector3 in which the chosen components are replaced (With...) or shifted
 * (Offset...), and the others stay unchanged.
 */
using UnityEngine;

namespace Lanravex.Extensions
{

    public static class Vector3Extensions
    {
        /// <summary>
        /// Vector3 is a struct, so the receiver is never altered and the result must be assigned
        /// back, as in position = position.WithY(0).
        /// </summary>
        public static Vector3 WithX(this Vector3 v, float x)
        {
            return new Vector3(x, v.y, v.z);
        }

        public static Vector3 WithY(this Vector3 v, float y)
        {
            return new Vector3(v.x, y, v.z);
        }

        public static Vector3 WithZ(this Vector3 v, float z)
        {
            return new Vector3(v.x, v.y, z);
        }

        public static Vector3 WithXY(this Vector3 v, float x, float y)
        {
            return new Vector3(x, y, v.z);
        }

        public static Vector3 WithXZ(this Vector3 v, float x, float z)
        {
            return new Vector3(x, v.y, z);
        }

        /// <summary>
        /// Offsets add to the current value: (1, 2, 3).OffsetX(5) gives (6, 2, 3).
        /// </summary>
        public static Vector3 OffsetX(this Vector3 v, float dx)
        {
            return new Vector3(v.x + dx, v.y, v.z);
        }

        public static Vector3 OffsetY(this Vector3 v, float dy)
        {
            return new Vector3(v.x, v.y + dy, v.z);
        }

        public static Vector3 OffsetZ(this Vector3 v, float dz)
        {
            return new Vector3(v.x, v.y, v.z + dz);
        }
    }

}
