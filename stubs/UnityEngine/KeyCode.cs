// Stands in for Unity's KeyCode.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
