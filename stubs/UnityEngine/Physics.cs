// Stand-in for Unity 4's physics and camera, flat as the game is: colliders overlap in x and y,
// triggers send OnTriggerEnter/Stay/Exit, a ray from the camera hits the nearest collider.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// World box: centre and half size, placed and scaled by the transform
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalExtents { get { return Vector3.zero; } }

		internal Vector3 Center { get { return transform.TransformPoint (LocalCenter); } }

		internal Vector3 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale, e = LocalExtents;
				return new Vector3 (System.Math.Abs (s.x) * e.x, System.Math.Abs (s.y) * e.y, System.Math.Abs (s.z) * e.z);
			}
		}

		internal bool Overlaps (Collider other)
		{
			Vector3 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
			return System.Math.Abs (a.x - b.x) <= ea.x + eb.x && System.Math.Abs (a.y - b.y) <= ea.y + eb.y;
		}

		// Trigger messages need a body on one side, as in Unity: a Rigidbody or a CharacterController
		internal bool HasBody { get { return this is CharacterController || gameObject.GetComponent<Rigidbody> () != null; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return new Vector3 (radius, radius, radius); } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		public bool isGrounded { get; private set; }

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalExtents { get { return new Vector3 (radius, System.Math.Max (height * 0.5f, radius), radius); } }

		// A move down that ends in a solid box stops on its top
		public void Move (Vector3 motion)
		{
			float bottom = Center.y - Extents.y;
			transform.position = transform.position + motion;
			isGrounded = false;
			// Only a downward move is stopped, and only on a solid box's top; moving up or
			// sideways passes through everything, where Unity's controller is blocked by solid
			// colliders in every direction.
			if (motion.y >= 0f)
				return;
			foreach (Collider solid in Physics.Colliders ()) {
				float top = solid.Center.y + solid.Extents.y;
				if (solid is BoxCollider && !solid.isTrigger && solid.gameObject != gameObject && bottom >= top - 0.01f && Overlaps (solid)) {
					transform.position = transform.position + new Vector3 (0f, top - (Center.y - Extents.y), 0f);
					isGrounded = true;
				}
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	// A ray from the camera straight into the screen: only its origin counts
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static List<Collider> Colliders ()
		{
			List<Collider> all = new List<Collider> ();
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider col && col.enabled)
							all.Add (col);
			return all;
		}

		// The nearest collider whose box holds the ray's point, past the Ignore Raycast layer and boxes of no size
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (Collider col in Colliders ()) {
				Vector3 c = col.Center, e = col.Extents;
				if (col.gameObject.layer == 2 || e.x <= 0f || e.y <= 0f || System.Math.Abs (ray.origin.x - c.x) > e.x || System.Math.Abs (ray.origin.y - c.y) > e.y || c.z - e.z >= nearest)
					continue;
				nearest = c.z - e.z;
				hitInfo.transform = col.transform;
			}
			return hitInfo.transform != null;
		}

		internal static void Step (float deltaTime)
		{
			// Bodies pass through solid colliders: unlike Unity, nothing stops them and no
			// OnCollision messages are sent.
			foreach (GameObject go in Host.objects.ToArray ())
				if (go.activeInHierarchy && go.GetComponent<Rigidbody> () is Rigidbody body) {
					if (body.useGravity)
						body.velocity = body.velocity + new Vector3 (0f, -9.81f * deltaTime, 0f);
					go.transform.position = go.transform.position + body.velocity * deltaTime;
				}
			List<Collider> all = Colliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && (all[i].HasBody || all[j].HasBody) && all[i].Overlaps (all[j]))
						now.Add ((all[i], all[j]));
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
				Both (a, b, before.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in before)
				if (!now.Contains ((a, b)))
					Both (a, b, "OnTriggerExit");
		}

		static void Both (Collider a, Collider b, string message)
		{
			Host.Send (a.gameObject, message, b);
			Host.Send (b.gameObject, message, a);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				// Unity also needs the Camera component enabled; here an active tagged object with
				// a Camera is enough.
				GameObject go = Host.objects.Find (o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go?.GetComponent<Camera> ();
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			// The camera is always treated as orthographic and unturned, whatever its rotation;
			// Unity's result depends on its projection and rotation.
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x / Screen.width * 2f - 1f) * HalfWidth,
			                    c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (((position.x - c.x) / HalfWidth + 1f) * 0.5f * Screen.width,
			                    ((position.y - c.y) / orthographicSize + 1f) * 0.5f * Screen.height, position.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint (position);
			return new Ray { origin = new Vector3 (origin.x, origin.y, transform.position.z) };
		}
	}
}
