// Stands in for the Unity engine's 2D physics: bodies moved by gravity, forces and drag over a
// floor at y = 0, and circle colliders. Engine.Step runs it. Not Unity's code.
namespace UnityEngine {
	public enum ForceMode2D {
		Force,
		Impulse
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public float drag;
		public bool simulated = true;
		Vector2 force;
		bool landed;

		/// <summary>
		/// Force acts over the next physics step; Impulse changes the velocity at once.
		/// </summary>
		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			if (mode == ForceMode2D.Impulse)
				velocity = velocity + force * (1 / mass);
			else
				this.force = this.force + force;
		}

		internal void Move (float step) {
			velocity = velocity + force * (step / mass) + Vector2.up * (-9.81f * gravityScale * step);
			velocity = velocity * (1 / (1 + drag * step));
			force = new Vector2 (0, 0);
			Vector3 position = transform.position + (Vector3)(velocity * step);
			bool onFloor = position.y <= 0;
			if (onFloor) {
				position.y = 0;
				velocity.y = System.Math.Max (velocity.y, 0);
			}
			transform.position = position;
			if (onFloor && !landed)
				Engine.Send (gameObject, "OnCollisionEnter2D", new Collision2D ());
			landed = onFloor;
		}
	}

	/// <summary>
	/// A circle of radius around its transform's position.
	/// </summary>
	public class Collider2D : Component {
		public bool isTrigger;
		public float radius = 0.5f;

		internal Rigidbody2D body { get { return GetComponentInParent<Rigidbody2D> (); } }

		internal bool Overlaps (Collider2D other) {
			return Vector3.Distance (transform.position, other.transform.position) < radius + other.radius;
		}
	}

	public class Collision2D {
	}
}
