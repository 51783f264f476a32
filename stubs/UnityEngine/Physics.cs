// Stand-in for the Unity engine, which is not rebuilt: the 2D bodies and box colliders that src/
// calls. The host's frame moves the bodies and sends the contact messages.
namespace UnityEngine
{
	public enum ForceMode2D { Force }

	// While not kinematic it falls at 9.81 times gravityScale and moves by its velocity.
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		// The force is turned by the body's world angle and acts for one 0.02 s physics step.
		public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode)
		{
			Vector2 f = Transform.turn(relativeForce.x, relativeForce.y, transform.eulerAngles.z);
			velocity.x += f.x * 0.02f / mass;
			velocity.y += f.y * 0.02f / mass;
		}
	}

	// A box of the given size round its transform.
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}
}
