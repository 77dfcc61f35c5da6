/*
 * Moves one spawned copy of a prefab from a fixed start point toward a live destination Transform,
 * after an optional delay, and reports when it has finished. The owner calls Update each frame
 * with elapsed time until it returns true, or calls EnsureDestroyed to end it early. State goes
 * WAITING, then ACTIVE, then DONE. The object and its extra transformations are created on the
 * first active frame and destroyed when the main movement timer completes.
 */
using Lanravex.Data.Curves;
using Lanravex.Timers;
using Lanravex.UI.Core;
using UnityEngine;

namespace Lanravex.Particles {
	internal class FlowParticle {
		private enum State {
			WAITING,
			ACTIVE,
			DONE
		}

		private readonly GameObject prefab;
		private readonly Transform parent;
		private readonly Vector3 originPosition;
		private readonly Transform destination;
		private readonly ProgressTimer delayTimer;
		private readonly TransformationDefinition[] transformationDefinitions;
		private readonly Vector3 originOffset;
		private readonly ProgressTimer offsetTimer;
		private readonly ProgressTimer mainMovementTimer;

		private State state;
		private GameObject gameObject;
		private Transformation[] transformations;

		public FlowParticle(
			GameObject prefab,
			Transform parent,
			Transform origin,
			Transform destination,
			float delay,
			TransformationDefinition[] transformationDefinitions,
			Vector3 originOffset,
			ProgressTimer offsetTimer,
			ProgressTimer mainMovementTimer
		) {
			this.parent = parent;
			this.prefab = prefab;
			// Only the origin's position at construction is kept; the destination Transform is
			// read every frame, so a moving target is followed.
			this.originPosition = origin.position;
			this.destination = destination;
			// A delay of zero or less means no timer, and the particle starts ACTIVE.
			this.delayTimer = delay > 0 ? ProgressTimer.Instant(delay, Curve.LINEAR) : null;
			this.transformationDefinitions = transformationDefinitions;
			this.originOffset = originOffset;
			this.offsetTimer = offsetTimer;
			this.mainMovementTimer = mainMovementTimer;

			this.state = delayTimer == null ? State.ACTIVE : State.WAITING;
		}

		public bool Update(float time) {
			if (state == State.WAITING) {
				UpdateWaiting(time);
			} else if (state == State.ACTIVE) {
				UpdateActive(time);
			}

			return state == State.DONE;
		}

		private void UpdateWaiting(float time) {
			delayTimer.Update(time);

			if (delayTimer.IsDone()) {
				state = State.ACTIVE;
				// Time past the end of the delay is passed straight on, so a 0.1 s frame over a
				// 0.05 s delay still moves the particle by 0.05 s.
				Update(delayTimer.GetSpillTime());
			}
		}

		private void UpdateActive(float time) {
			ConsiderInitializing();
			UpdatePosition(time);
			UpdateAdditionalTransformations(time);

			if (mainMovementTimer.IsDone()) {
				Object.Destroy(gameObject);
				state = State.DONE;
			}
		}

		private void ConsiderInitializing() {
			// gameObject stays null until the first active frame, so nothing appears in the scene
			// during the delay.
			if (this.gameObject == null) {
				this.gameObject = Object.Instantiate(prefab, originPosition, Quaternion.identity, parent);
				this.transformations = new Transformation[transformationDefinitions.Length];

				for (var i = 0; i < transformationDefinitions.Length; ++i) {
					transformations[i] = transformationDefinitions[i].Instantiate(gameObject.transform, null);
				}
			}
		}

		private void UpdatePosition(float time) {
			// The start point slides by originOffset as offsetTimer advances, and the particle
			// lerps from that shifted start to the destination by mainMovementTimer's progress;
			// both timers get the same elapsed time.
			var progress = offsetTimer.UpdateAndGetProgress(time);
			var adjustedPosition = originPosition + originOffset * progress;

			var particleProgress = mainMovementTimer.UpdateAndGetProgress(time);

			gameObject.transform.position = Vector3.Lerp(adjustedPosition, destination.position, particleProgress);
		}

		private void UpdateAdditionalTransformations(float time) {
			foreach (var transformation in transformations) {
				transformation.Update(time);
			}
		}

		public void EnsureDestroyed() {
			// A WAITING particle has no object yet, so only the state changes.
			if (state == State.ACTIVE && gameObject != null) {
				Object.Destroy(gameObject);
			}

			state = State.DONE;
		}
	}
}
