// Stands in for Unity's FormerlySerializedAs attribute (an old field name for saved data).
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAs : Attribute
    {
        public readonly string oldName;

        public FormerlySerializedAs(string oldName)
        {
            this.oldName = oldName;
        }
    }
}
