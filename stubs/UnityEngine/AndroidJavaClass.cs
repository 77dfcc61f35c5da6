// Stands in for Unity's AndroidJavaClass: there is no Java VM here, so making one fails.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
