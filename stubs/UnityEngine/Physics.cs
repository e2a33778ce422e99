// Stand-in for UnityEngine 4.x physics: colliders are bounds taken from their transform; each fixed
// step sends OnTriggerEnter/Stay/Exit and OnCollisionEnter/Stay/Exit for overlaps by Unity's rules;
// Raycast, SphereCast and OverlapSphere honour layer masks; CharacterController.Move moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal bool Live { get { return enabled && gameObject != null && gameObject.activeInHierarchy && !destroyed; } }

		// A ray against this collider's shape: distance along the ray, or -1 for a miss.
		internal virtual float Cast(Ray ray, float radius, out Vector3 normal)
		{
			Bounds b = bounds;
			b.extents += Vector3.one * radius;
			return Physics.RayBox(ray, b, out normal);
		}
		internal virtual bool Touches(Vector3 point, float radius)
		{
			return (bounds.ClosestPoint(point) - point).sqrMagnitude <= radius * radius;
		}
		internal static Bounds BoxAround(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 half = Vector3.Scale(size, t.lossyScale) * 0.5f;
			Vector3 middle = t.TransformPoint(center);
			Bounds b = new Bounds(middle, Vector3.zero);
			Quaternion r = t.rotation;
			for (int i = 0; i < 8; i++)
				b.Encapsulate(middle + r * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
			return b;
		}
		internal static float Largest(Vector3 v) { return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z))); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// A rotated box is bounded, cast and overlapped as the axis-aligned box around it. That
		/// volume is larger than the oriented box Unity tests.
		/// </summary>
		public override Bounds bounds { get { return BoxAround(transform, center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal float WorldRadius { get { return radius * Largest(transform.lossyScale); } }
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * WorldRadius * 2); } }
		internal override float Cast(Ray ray, float r, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			float d = Physics.RaySphere(ray, c, WorldRadius + r);
			normal = (ray.GetPoint(d) - c).normalized;
			return d;
		}
		internal override bool Touches(Vector3 point, float r)
		{
			float d = WorldRadius + r;
			return (transform.TransformPoint(center) - point).sqrMagnitude <= d * d;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2;
		public int direction = 1;
		/// <summary>
		/// The capsule is handled as a box of its full size, so its rounded ends act as solid
		/// corners, unlike Unity, which uses the true capsule shape.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.one * radius * 2;
				size[direction] = Math.Max(height, radius * 2);
				return BoxAround(transform, center, size);
			}
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : CapsuleCollider
	{
		/// <summary>
		/// slopeLimit and stepOffset are never read in this stub, so slopes and steps do not change
		/// a move as they do in Unity.
		/// </summary>
		public float slopeLimit = 45, stepOffset = 0.3f, skinWidth = 0.08f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }

		public CharacterController() { height = 2; radius = 0.5f; }

		// Moves the transform; a solid collider that it would enter stops the move on that axis.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			CollisionFlags flags = CollisionFlags.None;
			for (int axis = 0; axis < 3; axis++)
			{
				Vector3 step = Vector3.zero;
				step[axis] = motion[axis];
				if (step == Vector3.zero)
					continue;
				transform.position += step;
				if (Blocked())
				{
					transform.position -= step;
					flags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				}
			}
			velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			// isGrounded is set true after every move here, while Unity sets it only when the move
			// touched something below.
			isGrounded = true;
			collisionFlags = flags;
			return flags;
		}
		public bool SimpleMove(Vector3 speed)
		{
			// No gravity is added here, unlike Unity's SimpleMove, which applies it. The y of
			// speed is dropped, as in Unity.
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return isGrounded;
		}
		// The skin keeps a controller that stands on the ground from being blocked by it.
		bool Blocked()
		{
			Bounds mine = bounds;
			mine.extents -= Vector3.one * skinWidth;
			foreach (Collider c in Physics.All())
				if (c != this && !c.isTrigger && !(c is CharacterController) && c.gameObject != gameObject && !c.transform.IsChildOf(transform)
					&& !Physics.IgnoresLayers(gameObject.layer, c.gameObject.layer) && c.bounds.Intersects(mine))
					return true;
			return false;
		}
	}


	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~4;
		public const int AllLayers = ~0;
		static readonly HashSet<long> ignored = new HashSet<long>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		internal static void Clear() { ignored.Clear(); touching.Clear(); }
		internal static List<Collider> All()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled)
							list.Add((Collider)c);
			return list;
		}

		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore)
		{
			long key = Math.Min(a, b) * 64L + Math.Max(a, b);
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
		internal static bool IgnoresLayers(int a, int b) { return ignored.Contains(Math.Min(a, b) * 64L + Math.Max(a, b)); }

		// Distance to where the ray enters the box, or -1; a ray that starts inside does not hit it,
		// as in Unity. The normal is that of the face entered.
		internal static float RayBox(Ray ray, Bounds b) { Vector3 n; return RayBox(ray, b, out n); }
		internal static float RayBox(Ray ray, Bounds b, out Vector3 normal)
		{
			normal = Vector3.up;
			if (b.Contains(ray.origin))
				return -1;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 lo = b.min, hi = b.max;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < lo[i] || o > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
				if (Math.Min(t1, t2) > near)
				{
					near = Math.Min(t1, t2);
					normal = Vector3.zero;
					normal[i] = d > 0 ? -1 : 1;
				}
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0)
				return -1;
			return near;
		}

		internal static float RaySphere(Ray ray, Vector3 center, float radius)
		{
			Vector3 oc = ray.origin - center;
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - radius * radius;
			if (c <= 0)
				return -1;
			float disc = b * b - c;
			if (disc < 0 || b > 0)
				return -1;
			return -b - (float)Math.Sqrt(disc);
		}

		static bool Cast(Ray ray, float radius, out RaycastHit hit, float distance, int mask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in All())
			{
				if ((mask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 normal;
				float d = c.Cast(ray, radius, out normal);
				if (d >= 0 && d <= distance && d < hit.distance)
					hit = new RaycastHit { distance = d, point = ray.GetPoint(d), collider = c, normal = normal };
			}
			return hit.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int mask) { RaycastHit h; return Raycast(origin, direction, out h, distance, mask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int mask) { return Cast(new Ray(origin, direction), 0, out hit, distance, mask); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, 0, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Cast(ray, 0, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int mask) { return Cast(ray, 0, out hit, distance, mask); }
		public static bool Raycast(Ray ray, float distance, int mask) { RaycastHit h; return Cast(ray, 0, out h, distance, mask); }
		public static bool SphereCast(Ray ray, float radius, float distance, int mask) { RaycastHit h; return Cast(ray, radius, out h, distance, mask); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float distance, int mask) { return Cast(ray, radius, out hit, distance, mask); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance, int mask) { return Cast(new Ray(origin, direction), radius, out hit, distance, mask); }

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int mask)
		{
			return All().FindAll(c => (mask & (1 << c.gameObject.layer)) != 0 && c.Touches(position, radius)).ToArray();
		}

		static bool Moves(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }
		static bool Dynamic(Collider c) { Rigidbody r = c.attachedRigidbody; return r != null && !r.isKinematic; }

		// One fixed step: rigidbodies move, then overlaps are reported as Unity reports them.
		internal static void Step(List<GameObject> objects)
		{
			foreach (GameObject go in objects)
			{
				Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (body == null || body.isKinematic)
					continue;
				if (body.useGravity)
					body.velocity += gravity * Time.fixedDeltaTime;
				// A body moves by velocity and gravity only. Mass, drag and angularVelocity have
				// no effect, and overlapping bodies are not pushed apart, unlike Unity, which
				// resolves contacts.
				go.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			List<Collider> all = All();
			Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || IgnoresLayers(a.gameObject.layer, b.gameObject.layer))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (trigger ? !(Moves(a) || Moves(b)) : !(Dynamic(a) || Dynamic(b)))
						continue;
					if (a.bounds.Intersects(b.bounds))
						now[Math.Min(a.id, b.id) * (1L << 32) + Math.Max(a.id, b.id)] = new KeyValuePair<Collider, Collider>(a, b);
				}
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in now)
				Report(p.Value.Key, p.Value.Value, touching.ContainsKey(p.Key) ? "Stay" : "Enter");
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in touching)
				if (!now.ContainsKey(p.Key) && p.Value.Key != null && p.Value.Value != null)
					Report(p.Value.Key, p.Value.Value, "Exit");
			touching = now;
		}

		static void Report(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Deliver(a.gameObject, "OnTrigger" + phase, b);
				if (b != null && b.gameObject != null)
					Deliver(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			Vector3 rel = (a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero) - (b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero);
			Deliver(a.gameObject, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = rel, contacts = Contact(a, b) });
			if (b != null && b.gameObject != null)
				Deliver(b.gameObject, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = -rel, contacts = Contact(b, a) });
		}

		static ContactPoint[] Contact(Collider self, Collider other)
		{
			Vector3 p = other.bounds.ClosestPoint(self.bounds.center);
			return new[] { new ContactPoint { point = p, normal = (self.bounds.center - p).normalized, thisCollider = self, otherCollider = other } };
		}

		// As in Unity, disabled scripts get these messages too.
		static void Deliver(GameObject go, string message, object arg)
		{
			if (go == null || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Engine.Call((MonoBehaviour)c, message, arg);
		}
	}
}
