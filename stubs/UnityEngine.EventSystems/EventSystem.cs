// Stands in for Unity's EventSystem: the source of pointer events (the host passes them in directly).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
