/*
 * Sets a uniform scale from a ProgressCurve timer each frame. Playback begins on Start when
 * playOnStart is set, or whenever Restart is called. When the timer is done, endAction is applied:
 * destroy the object, destroy only this component, or otherwise keep the final scale.
 */
using Lanravex.Data.Core;
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.Animation
{
    /// <summary>
    /// Scales uniformly from scale.from to scale.to; each play ends with endAction.
    /// </summary>
    public class ScaleAnimation : MonoBehaviour
    {
        public Span scale = new Span(0, 1);
        public ProgressCurve curve;
        public bool playOnStart;
        public AnimationEndAction endAction;

        private ProgressTimer timer;

        private void Start()
        {
            if (playOnStart)
            {
                Restart();
            }
        }

        public void Restart()
        {
            timer = curve.CreateTimer();
        }

        private void Update()
        {
            if (timer != null)
            {
                transform.localScale = Vector3.one * scale.Interpolate(timer.UpdateAndGetProgress(Time.deltaTime));

                if (timer.IsDone())
                {
                    // Clearing the timer first stops further updates, so End runs once per play
                    // and a kept scale stays put.
                    timer = null;
                    End();
                }
            }
        }

        private void End()
        {
            if (endAction == AnimationEndAction.DESTROY_GAME_OBJECT)
            {
                Destroy(gameObject);
            }
            else if (endAction == AnimationEndAction.DESTROY_COMPONENT)
            {
                Destroy(this);
            }
        }
    }
}
