// Stand-in for the Unity engine's 2D physics (not the engine and no simulation): bodies keep the
// velocities that forces give them, and colliders answer overlap queries.
namespace UnityEngine {

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}

		public void AddTorque (float torque) {
			angularVelocity += torque / mass * Time.fixedDeltaTime;
		}
	}

	public class PhysicsMaterial2D : Object {
	}

	public class Collider2D : Behaviour {
		public PhysicsMaterial2D sharedMaterial;

		internal virtual bool Meets (Vector2 point, float radius) {
			return false;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool Meets (Vector2 point, float r) {
			Vector2 d = (Vector2)transform.position - point;
			return d.x * d.x + d.y * d.y <= (radius + r) * (radius + r);
		}
	}

	// For a host's ground: an axis-aligned box of the given size about the object's position.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override bool Meets (Vector2 point, float r) {
			Vector2 c = transform.position;
			float dx = System.Math.Max(System.Math.Abs(point.x - c.x) - size.x / 2, 0);
			float dy = System.Math.Max(System.Math.Abs(point.y - c.y) - size.y / 2, 0);
			return dx * dx + dy * dy <= r * r;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;

		// A contact with the other object, as the engine delivers it.
		public Collision2D (GameObject other) {
			gameObject = other;
			collider = other.GetComponent<Collider2D>();
		}
	}

	public static class Physics2D {
		// An enabled collider of an active object on a layer in the mask that meets the circle.
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (GameObject o in Engine.objects) {
				if (!o.active || (layerMask & (1 << o.layer)) == 0) {
					continue;
				}
				foreach (Component c in o.components) {
					Collider2D col = c as Collider2D;
					if (col != null && col.enabled && col.Meets(point, radius)) {
						return col;
					}
				}
			}
			return null;
		}
	}

	public struct JointSuspension2D {
		public float angle;
		public float dampingRatio;
		public float frequency;
	}

	public class WheelJoint2D : Component {
		public Rigidbody2D connectedBody;
		public Vector2 anchor;
		public JointSuspension2D suspension;
	}
}
