// Stand-in for the Unity engine: rigid bodies moved by the frame loop's physics step. No collisions:
// the host sends the trigger messages.
using System;

namespace UnityEngine {

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public float drag;
		public bool useGravity = true;
		public Vector3 velocity;
		Vector3 angularVelocity;
		Vector3 acceleration;
		Vector3 velocityChange;
		Vector3 angularAcceleration;
		const float AngularDrag = 0.05f;

		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }

		public void AddForce (Vector3 force, ForceMode mode) {
			switch (mode) {
			case ForceMode.Force: acceleration = acceleration + force / mass; break;
			case ForceMode.Acceleration: acceleration = acceleration + force; break;
			case ForceMode.Impulse: velocityChange = velocityChange + force / mass; break;
			case ForceMode.VelocityChange: velocityChange = velocityChange + force; break;
			}
		}

		public void AddTorque (Vector3 torque) { angularAcceleration = angularAcceleration + torque / mass; }

		/// <summary>
		/// One physics step of dt seconds: gravity, the forces added since the last step, drag, then the move.
		/// </summary>
		internal void Step (float dt) {
			if (useGravity) {
				acceleration = acceleration + new Vector3 (0, -9.81f, 0);
			}
			velocity = (velocity + acceleration * dt + velocityChange) * Math.Max (0, 1 - drag * dt);
			angularVelocity = (angularVelocity + angularAcceleration * dt) * Math.Max (0, 1 - AngularDrag * dt);
			acceleration = velocityChange = angularAcceleration = Vector3.zero;
			transform.position = transform.position + velocity * dt;
			// Angular velocity is in radians per second about its own axis.
			float turn = angularVelocity.magnitude * dt * 180 / (float)Math.PI;
			if (turn > 0) {
				transform.rotation = Quaternion.AngleAxis (turn, angularVelocity) * transform.rotation;
			}
		}
	}
}
