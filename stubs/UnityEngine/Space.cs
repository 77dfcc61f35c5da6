// Stands in for Unity's Space: the project only rotates in world space.
namespace UnityEngine
{
    public enum Space
    {
        World
    }
}
