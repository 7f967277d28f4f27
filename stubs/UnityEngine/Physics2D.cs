// Stand-in for UnityEngine's 2D physics: bodies move by their velocity; contacts come from EngineHost.Touch.
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic, Kinematic, Static
	}

	public enum RigidbodyConstraints2D
	{
		None = 0
	}

	public struct ContactFilter2D
	{
	}

	// No gravity and no collision solving: EngineHost.Frame moves the transform by velocity * deltaTime.
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public RigidbodyType2D bodyType { get; set; }
		public float gravityScale { get; set; } = 1f;
		public RigidbodyConstraints2D constraints { get; set; }

		public bool isKinematic
		{
			get => bodyType == RigidbodyType2D.Kinematic;
			set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
		}

		// Mass 1: the force changes the velocity at once.
		public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);

		public void WakeUp()
		{
		}

		public bool IsTouching(ContactFilter2D contactFilter) => EngineHost.Touching(gameObject);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public sealed class BoxCollider2D : Collider2D
	{
	}

	public sealed class CapsuleCollider2D : Collider2D
	{
	}

	public sealed class PolygonCollider2D : Collider2D
	{
	}

	public sealed class Collision2D
	{
		internal Collision2D(GameObject other, Collider2D otherCollider)
		{
			gameObject = other;
			collider = otherCollider;
		}

		public GameObject gameObject { get; }
		public Collider2D collider { get; }
		public Transform transform => gameObject.transform;
	}
}
