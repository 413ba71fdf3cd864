// Stand-in for Unity's 2D physics types (not the real engine): they hold their values only; there is
// no simulation. Collisions and triggers reach handlers when the host or a test sends
// OnCollisionEnter2D(Collision2D) / OnTriggerEnter2D(Collider2D) as messages.
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Static = 2,
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
		public float gravityScale = 1f;
		public bool simulated = true;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class PhysicsMaterial2D : Object
	{
	}

	/// <summary>
	/// A contact as the host or a test makes it: the collider that was hit.
	/// </summary>
	public class Collision2D
	{
		public Collider2D collider { get; }
		public Transform transform { get { return collider.transform; } }

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}
	}
}
