/*
 * A serializable pairing of a flow with its origin and particle count, which forwards cleanup and
 * start calls to that flow.
 */
using System;
using UnityEngine;

namespace Lanravex.Particles {
	[Serializable]
	public class ParticleFlowConfiguration {
		public ParticleFlow particleFlow;
		public Transform origin;
		public int count;

		public void CleanUp() {
			particleFlow.CleanUp();
		}

		public void StartFlow() {
			particleFlow.StartFlow(origin, count);
		}
	}
}
