/*
 * Forwards EventSystem pointer events that hit this object to the InputManager as world positions.
 * Down and drag events are passed on only when the raycast hits this plane. A release that happens
 * off the plane reuses the last position seen on it, so a swipe that started here is always closed
 * by a PointerUp.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.Slots
{
    public class InputPlane : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public InputManager inputManager;
        /// <summary>
        /// Last world position hit on this plane, kept for releases whose raycast hits something
        /// else.
        /// </summary>
        private Vector3 previousPosition = Vector3.zero;
        
        public void OnPointerDown(PointerEventData eventData)
        {
            RaycastResult currentRaycast = eventData.pointerCurrentRaycast;
            if (currentRaycast.gameObject == gameObject)
            {
                Vector3 worldPosition = currentRaycast.worldPosition;
                previousPosition = worldPosition;
                inputManager.PointerDown(worldPosition);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            RaycastResult currentRaycast = eventData.pointerCurrentRaycast;
            if (currentRaycast.gameObject == gameObject)
            {
                Vector3 worldPosition = currentRaycast.worldPosition;
                previousPosition = worldPosition;
                inputManager.PointerMove(worldPosition);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            RaycastResult currentRaycast = eventData.pointerCurrentRaycast;
            if (currentRaycast.gameObject == gameObject)
            {
                inputManager.PointerUp(currentRaycast.worldPosition);
            }
            else
            {
                inputManager.PointerUp(previousPosition);
            }
        }
    }
}
