// Stands in for Unity's UI Button: onClick fires when pressed while interactable.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
        public ColorBlock colors;
    }
}
