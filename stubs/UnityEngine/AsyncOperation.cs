// Stands in for Unity's AsyncOperation: done once the host has carried the work out.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
