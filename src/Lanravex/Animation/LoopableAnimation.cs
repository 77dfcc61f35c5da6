/*
 * Animates the scale, local y or UI alpha of its object along a LoopableCurve, mapping the timer's
 * progress into the values span every frame. Awake starts a timer, and Restart swaps in a fresh
 * one from the beginning. Once the timer is done, updates stop and the last applied value stays.
 */
using Lanravex.Data.Core;
using Lanravex.Data.Curves;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.Animation
{
    /// <summary>
    /// Drives one property between values.from and values.to. It plays from waking and from every
    /// Restart; while disabled it stands still.
    /// </summary>
    public class LoopableAnimation : MonoBehaviour
    {
        public enum Property
        {
            SCALE, POSITION_Y, ALPHA
        }

        public Property property;
        public Span values = new Span(0, 1);
        public LoopableCurve curve;

        private LoopTimer timer;

        private void Awake()
        {
            Restart();
        }

        public void Restart()
        {
            timer = curve.CreateTimer();
        }

        private void Update()
        {
            if (!timer.IsDone())
            {
                timer.Update(Time.deltaTime);
                Apply(values.Interpolate(timer.GetProgress()));
            }
        }

        private void Apply(float value)
        {
            var position = transform.localPosition;

            if (property == Property.SCALE)
            {
                transform.localScale = Vector3.one * value;
            }
            else if (property == Property.ALPHA)
            {
                // ALPHA needs a Graphic on this GameObject, and it is looked up again on every
                // frame.
                var graphic = GetComponent<Graphic>();
                graphic.color = graphic.color.WithAlpha(value);
            }
            else
            {
                // Any property other than SCALE and ALPHA moves local y only, keeping x and z.
                transform.localPosition = new Vector3(position.x, value, position.z);
            }
        }
    }
}
