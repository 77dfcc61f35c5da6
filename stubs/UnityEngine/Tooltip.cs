// Stands in for Unity's Tooltip attribute (inspector help text; no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class Tooltip : Attribute
    {
        public Tooltip(string tooltip)
        {
        }
    }
}
