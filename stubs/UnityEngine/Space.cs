// Stands in for Unity's Space: the frame a rotation is given in.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
