// Stand-in for Unity's physics components. No physics engine is rebuilt: each physics step a body
// that isn't kinematic gains gravity and moves by its velocity; no contact is detected, the host
// delivers the collision messages.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;

		public void AddForce (Vector2 force) {
			velocity = velocity + force / mass * Time.deltaTime;
		}

		internal void Step () {
			if (!isKinematic) {
				velocity.y -= 9.81f * gravityScale * Time.deltaTime;
				transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce (Vector3 force) {
			velocity = velocity + force / mass * Time.deltaTime;
		}

		internal void Step () {
			velocity.y -= 9.81f * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
	}

	public class BoxCollider : Behaviour {
	}

	public class PointEffector2D : Behaviour {
		public float forceMagnitude;
	}

	public class Collision2D {
		public Collider2D collider { get; private set; }

		public Collision2D (Collider2D collider) {
			this.collider = collider;
		}
	}
}
