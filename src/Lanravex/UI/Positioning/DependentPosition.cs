using UnityEngine;

namespace Lanravex.UI.Positioning
{
    /// <summary>
    /// Moves this element up or down depending on whether another element is shown.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class DependentPosition : MonoBehaviour
    {
        public GameObject dependency;
        public float yWhenActive;
        public float yWhenInactive;

        public void Refresh()
        {
            var rectTransform = GetComponent<RectTransform>();
            var y = dependency.activeSelf ? yWhenActive : yWhenInactive;
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
        }
    }
}
