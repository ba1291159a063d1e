// Stand-in for the Unity engine's 2D physics: Rigidbody2D kinematics and colliders' bounds; contacts come from the host, no collision detection.
namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		/// <summary>
		/// One fixed step: gravity, forces and drag change the velocity, then the body moves by it.
		/// </summary>
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody2D rb in Engine.bodies.ToArray())
			{
				if (rb.destroyed || !rb.owner.activeInHierarchy || !rb.owner.InScene) continue;
				rb.Step(dt);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;
		public float gravityScale = 1f;
		public bool isKinematic;
		Vector2 force;
		bool hasMoveTarget;
		Vector2 moveTarget;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void AddForce(Vector2 f) { AddForce(f, ForceMode2D.Force); }

		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			if (isKinematic) return;
			if (mode == ForceMode2D.Impulse) velocity += f;
			else force += f;
		}

		public void MovePosition(Vector2 target)
		{
			hasMoveTarget = true;
			moveTarget = target;
		}

		internal void Step(float dt)
		{
			if (hasMoveTarget)
			{
				hasMoveTarget = false;
				position = moveTarget;
			}
			if (isKinematic) return;
			velocity += (Physics2D.gravity * gravityScale + force) * dt;
			velocity *= 1f / (1f + drag * dt);
			force = Vector2.zero;
			position += velocity * dt;
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
		public PhysicsMaterial2D(string name) { this.name = name; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
				{
					Rigidbody2D rb = t.owner.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		protected virtual Vector2 LocalSize { get { return Vector2.zero; } }

		/// <summary>
		/// The shape's size times the world scale, around its world position (an axis-aligned box
		/// around the rotated shape).
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = new Vector2(Mathf.Abs(LocalSize.x * s.x), Mathf.Abs(LocalSize.y * s.y));
				Vector3 center = transform.position;
				float angle = transform.eulerAngles.z * Mathf.Deg2Rad;
				float c = Mathf.Abs(Mathf.Cos(angle)), sn = Mathf.Abs(Mathf.Sin(angle));
				Vector2 box = new Vector2(size.x * c + size.y * sn, size.x * sn + size.y * c);
				return new Bounds(center, new Vector3(box.x, box.y, 0f));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		protected override Vector2 LocalSize { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		protected override Vector2 LocalSize
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * 2f * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
				return new Vector2(Div(r, s.x), Div(r, s.y));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / Mathf.Abs(b); }
	}

	public struct ContactPoint2D
	{
		public Vector2 normal { get; internal set; }
	}

	/// <summary>
	/// What a script receives about a contact: the other collider and the normal on its own side.
	/// </summary>
	public class Collision2D
	{
		public Collision2D(Collider2D other, Vector2 normal)
		{
			collider = other;
			contacts = new[] { new ContactPoint2D { normal = normal } };
		}

		public Collider2D collider { get; private set; }
		public ContactPoint2D[] contacts { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}
}
