/*
 * Rebuilds a column of items from itemInstantiator and moves their shared parent vertically with a
 * timer. RefreshForIndex stores the count and the target, then rebuilds. The glide starts only at
 * TransitionInDone, and TransitionInStarting cancels a glide in progress. The scroll value is the
 * parent's local y.
 */
using Lanravex.Data.Curves;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.UI.Scroll
{
    /// <summary>
    /// Lays its items out in a column, itemHeight apart, in the instantiator's parent, and scrolls
    /// that content so the chosen item is at the top. The scroll glides there once the menu is in.
    /// </summary>
    public class DynamicScroll : MonoBehaviour
    {
        public ItemInstantiator itemInstantiator;
        public float itemHeight;
        public ProgressCurve scrollCurve;

        private int count;
        private float targetScroll;
        private float startScroll;
        private ProgressTimer scrollTimer;

        public void RefreshForIndex(int index, int count)
        {
            this.count = count;
            // For example, index 3 with itemHeight 120 gives 360. With the content at y 360, item
            // 3, placed at -360, sits at the content's origin.
            targetScroll = index * itemHeight;
            RefreshInline();
        }

        public void RefreshInline()
        {
            // Rebuilding uses the count stored by RefreshForIndex and leaves the scroll position
            // alone.
            itemInstantiator.parent.ClearChildren();

            for (var i = 0; i < count; i++)
            {
                itemInstantiator.Instantiate(i).transform.localPosition = new Vector3(0, -i * itemHeight, 0);
            }
        }

        public void TransitionInStarting()
        {
            scrollTimer = null;
        }

        public void TransitionInDone()
        {
            startScroll = GetScroll();
            scrollTimer = scrollCurve.CreateTimer();
        }

        private void Update()
        {
            if (scrollTimer != null)
            {
                // The lerp is unclamped, so curve progress outside 0..1 carries the scroll past
                // either end instead of stopping there.
                SetScroll(Mathf.LerpUnclamped(startScroll, targetScroll, scrollTimer.UpdateAndGetProgress(Time.deltaTime)));

                if (scrollTimer.IsDone())
                {
                    scrollTimer = null;
                }
            }
        }

        private float GetScroll()
        {
            return itemInstantiator.parent.transform.localPosition.y;
        }

        private void SetScroll(float scroll)
        {
            var content = itemInstantiator.parent.transform;
            content.localPosition = new Vector3(content.localPosition.x, scroll, content.localPosition.z);
        }
    }
}
