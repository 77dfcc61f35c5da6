// Stands in for Unity's CreateAssetMenu attribute (an editor menu entry; nothing to do here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenu : Attribute
    {
    }
}
