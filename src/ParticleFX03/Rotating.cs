/*
 * Spins the object every frame by rotationSpeed degrees per second, about its own or the world
 * axes; ForcedRotation applies a caller-given time step instead.
 */
using UnityEngine;

namespace ParticleFX03{
	public class Rotating : MonoBehaviour {
		public Vector3 rotationSpeed = Vector3.zero;
		public Space relativeTo = Space.Self;

		void Update () {
			transform.Rotate(rotationSpeed * Time.deltaTime, relativeTo);
		}

		public void ForcedRotation (float time) {
			transform.Rotate(rotationSpeed * time, relativeTo);
		}
	}
}
