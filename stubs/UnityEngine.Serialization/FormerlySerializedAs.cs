// Stands in for Unity's FormerlySerializedAs attribute; nothing names it, but the project imports its namespace.
using System;

namespace UnityEngine.Serialization
{
    public sealed class FormerlySerializedAs : Attribute
    {
    }
}
