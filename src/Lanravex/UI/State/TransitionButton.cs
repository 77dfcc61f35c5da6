using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.UI.State
{
    /// <summary>
    /// Scales from the current scale to 1 or 0. A hidden button stays disabled, also when its menu
    /// enables all buttons.
    /// </summary>
    [RequireComponent(typeof(DisableableButton))]
    public class TransitionButton : MonoBehaviour
    {
        public ProgressCurve curve;

        private ProgressTimer timer;
        private Vector3 from;
        private Vector3 to;

        public void SetVisibleAnimating(bool visible)
        {
            GetComponent<DisableableButton>().SetEnabled(visible);
            from = transform.localScale;
            to = visible ? Vector3.one : Vector3.zero;
            timer = curve.CreateTimer();
        }

        private void Update()
        {
            if (timer != null)
            {
                transform.localScale = Vector3.LerpUnclamped(from, to, timer.UpdateAndGetProgress(Time.deltaTime));

                if (timer.IsDone())
                {
                    timer = null;
                }
            }
        }
    }
}
