/*
 * Builds readable path strings for a Transform by walking up through its parents.
 */
using UnityEngine;

namespace Lanravex.Extensions {

    public static class TransformExtensions
    {

        public static string NameAndHierarchy(this Transform transform)
        {
            return transform.name + " (" + transform.Hierarchy() + ")";
        }

        /// <summary>
        /// Recurses to the root first, so a C under B under A gives "A &gt; B &gt; C", and
        /// NameAndHierarchy then yields "C (A &gt; B &gt; C)".
        /// </summary>
        public static string Hierarchy(this Transform transform, string text = "")
        {
            if (transform.parent != null)
            {
                text = text + transform.parent.Hierarchy(text) + " > ";
            }

            text += transform.name;

            return text;
        }
    }

}
