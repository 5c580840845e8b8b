// Stand-in for the Unity engine: colliders as boxes, rigidbodies and joints holding their state, raycasts against
// collider bounds, and the collision data the game's handlers read. There is no simulation; Engine sends trigger contacts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		// World-space box around the collider's local box.
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBox();
				Vector3 lo = local.min, hi = local.max;
				Bounds b = new Bounds(transform.TransformPoint(lo), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y, (i & 4) != 0 ? hi.z : lo.z)));
				return b;
			}
		}

		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox() { return new Bounds(center, size); }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		internal override Bounds LocalBox() { return new Bounds(center, new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2)); }
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}

	public class CharacterJoint : Joint { }

	public class FixedJoint : Joint { }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	// What a receiver learns of a collision. The stand-in sends none (only trigger contacts): the game's handlers only read it.
	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;

		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit h;
			return Cast(new Ray(origin, direction), out h, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Cast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			RaycastHit h;
			return Cast(ray, out h, distance, layerMask);
		}

		// Every hit, unsorted.
		static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				float d;
				Vector3 n;
				if (c.bounds.IntersectRay(ray, out d, out n) && d <= distance)
				{
					RaycastHit h = new RaycastHit();
					h.collider = c;
					h.distance = d;
					h.point = ray.GetPoint(d);
					h.normal = n;
					hits.Add(h);
				}
			}
			return hits.ToArray();
		}

		// The nearest box of an enabled collider on an active object whose layer is in the mask.
		static bool Cast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (RaycastHit h in RaycastAll(ray, distance, layerMask))
				if (!found || h.distance < hit.distance)
				{
					hit = h;
					found = true;
				}
			return found;
		}

		static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
					foreach (Collider c in g.GetComponents<Collider>())
						if (c.enabled) yield return c;
		}
	}
}
