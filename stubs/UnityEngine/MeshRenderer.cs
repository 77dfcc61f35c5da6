// Stands in for Unity's MeshRenderer: only whether it draws.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }
}
