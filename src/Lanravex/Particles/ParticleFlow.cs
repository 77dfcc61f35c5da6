/*
 * Sends a burst of particles from an origin towards the destination, spawning them evenly over
 * spawnDuration. Each FlowParticle gets a random start offset and its own curve timers. Update
 * advances all of them every frame and drops the array once every particle reports done, and each
 * new flow first destroys any particles left from the last one.
 */
using System;
using Lanravex.Data.Curves;
using Lanravex.UI.Core;
using UnityEngine;
using UnityEngine.Serialization;

namespace Lanravex.Particles {

    public class ParticleFlow : MonoBehaviour
    {
        public GameObject particlePrefab;
        public Transform destination;
        public float spawnDuration;
        [Tooltip("Relative to the distance between the origin and the destination")]
        public float originMaxOffsetMultiplier;
        public ProgressCurve originOffsetCurve;
        public ProgressCurve mainMovementCurve;

        public TransformationDefinition[] transformationDefinitions;

        private FlowParticle[] particles;
        
        public void StartFlow(Transform origin, int count)
        {
            // At least two particles are needed because the spacing divides by count - 1.
            if (count <= 1)
            {
                throw new SystemException("Count must be at least 2");
            }
            
            CleanUp();

            // A count of 5 with spawnDuration 2 gives delays of 0, 0.5, 1, 1.5 and 2, so the first
            // particle leaves at once and the last at spawnDuration.
            var delayInterval = spawnDuration / (count - 1);

            particles = new FlowParticle[count];
            for (int i = 0; i < particles.Length; i++)
            {
                FlowParticle particle = CreateParticle(origin, delayInterval * i);
                particles[i] = particle;
            }
        }

        public void CleanUp()
        {
            if (particles != null)
            {
                foreach (FlowParticle particle in particles)
                {
                    particle.EnsureDestroyed();
                }
            }
        }

        private FlowParticle CreateParticle(Transform origin, float delay)
        {
            float distance = Vector2.Distance(origin.transform.position, destination.transform.position);
            // The offset lies within a circle whose radius is the origin-to-destination distance
            // times originMaxOffsetMultiplier; at distance 4 with a multiplier of 0.25 it is at
            // most 1 unit.
            Vector2 originOffset = distance * originMaxOffsetMultiplier * UnityEngine.Random.insideUnitCircle;

            return new FlowParticle(particlePrefab, gameObject.transform, origin, destination, delay,
                transformationDefinitions, originOffset,
                originOffsetCurve.CreateTimer(), mainMovementCurve.CreateTimer());
        }

        private void Update()
        {
            if (particles != null)
            {
                // done stays true only if every particle has finished, and all particles are still
                // updated after one reports it is unfinished.
                bool done = true;
                foreach (FlowParticle particle in particles)
                {
                    Boolean particleDone = particle.Update(Time.deltaTime);
                    if (!particleDone)
                    {
                        done = false;
                    }
                }

                if (done)
                {
                    particles = null;
                }
            }
        }
    }

}
