// Stands in for Unity's PointerEventData: what a pointer touches.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public RaycastResult pointerCurrentRaycast;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }
}
