/*
 * While emitting is set, spawns a copy of the particle prefab at a random spot within this
 * object's RectTransform size, once per interval drawn from timeBetween. Bounds are read once in
 * Start. Update feeds frame time to a timer that restarts with a fresh random duration after each
 * spawn.
 */
using Lanravex.Data.Core;
using Lanravex.Data.Curves;
using Lanravex.Timers;
using UnityEngine;

namespace Lanravex.Particles {
    public class ShineParticles : MonoBehaviour {
        public bool emitting;

        public GameObject particle;
        public Span timeBetween;

        private ProgressTimer timer;
        private Vector2 bounds;

        private void Start() {
            timer = ProgressTimer.Instant(timeBetween.Randomize(), Curve.LINEAR);
            bounds = GetComponent<RectTransform>().rect.size;
        }

        private void Update() {
            if (emitting) {
                DoUpdate(Time.deltaTime);
            }
        }

        private void DoUpdate(float time) {
            timer.Update(time);

            if (timer.IsDone()) {
                // Spill is read before the restart, which resets the timer's time. It is fed back
                // in so that a frame longer than the interval can spawn several particles.
                var spillTime = timer.GetSpillTime();
                timer.RestartWithNewDuration(timeBetween.Randomize());

                var newParticle = Instantiate(particle, gameObject.transform);

                var xPos = Random.Range(-bounds.x / 2, bounds.x / 2);
                var yPos = Random.Range(-bounds.y / 2, bounds.y / 2);
                newParticle.transform.localPosition = new Vector3(xPos, yPos, 0);

                DoUpdate(spillTime);
            }
        }

        public void SetEmitting(bool emitting) {
            this.emitting = emitting;
        }
    }
}
