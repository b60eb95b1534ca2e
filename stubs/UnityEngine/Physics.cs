// Stand-in for the Unity engine's 2D physics. No physics engine is rebuilt: the host's frame pushes
// overlapping bodies apart along x (Engine.PhysicsStep), and the raycast finds the collider whose box
// holds the point.
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Component
	{
		public PhysicsMaterial2D sharedMaterial;
	}

	public class BoxCollider2D : Collider2D { }

	public class PhysicsMaterial2D : Object
	{
		public float bounciness, friction;
	}

	public class Rigidbody2D : Component
	{
		public float drag;
		public bool isKinematic;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// The collider of a live object whose box holds the point; of several, the nearest the camera
		// (lowest z), then the one made last.
		public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction)
		{
			return new RaycastHit2D
			{
				collider = Engine.Scene()
					.Select(go => go.GetComponent<Collider2D>())
					.Where(c => c != null && Engine.Holds(c.gameObject, origin))
					.OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.order)
					.FirstOrDefault()
			};
		}
	}
}
