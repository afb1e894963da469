// Stand-in for the Unity 4 engine's physics (colliders, rigidbodies, the character controller, raycasts):
// not the engine. Plain axis-aligned boxes, moved and tested as the project's DESIGN.md says.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;
		public bool isTrigger;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		// World box: the local box scaled and turned by the transform.
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 s = t.lossyScale;
				Vector3 e = Vector3.Scale(LocalExtents(), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				Quaternion q = t.rotation;
				Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward;
				Vector3 world = new Vector3(
					Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
					Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
					Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
				return new Bounds(t.TransformPoint(LocalCenter()), world);
			}
		}

		internal virtual Vector3 LocalCenter() { return Vector3.zero; }
		internal virtual Vector3 LocalExtents() { return new Vector3(0.5f, 0.5f, 0.5f); }

		// The body this collider moves with: its own or a parent's. A character controller is a body of
		// its own, whatever it is parented to.
		internal Rigidbody attachedRigidbody
		{
			get
			{
				if (this is CharacterController) return go.rigidbody;
				for (Transform t = transform; t != null; t = t.parentTransform)
				{
					Rigidbody r = t.go.rigidbody;
					if (r != null) return r;
				}
				return null;
			}
		}

		internal bool Live { get { return !destroyed && enabled && go.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalExtents() { return size * 0.5f; }
	}

	public class CharacterController : Collider
	{
		public float height = 2f;
		public float radius = 0.5f;
		public Vector3 center;
		CollisionFlags flags;

		internal override Vector3 LocalCenter() { return center; }
		/// <summary>
		/// The character controller is treated here as a box of half-width radius and half-height
		/// max(height/2, radius), where Unity collides it as a capsule; with the defaults of height
		/// 2 and radius 0.5 that gives a 1 by 2 by 1 box.
		/// </summary>
		internal override Vector3 LocalExtents() { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); }

		public CollisionFlags collisionFlags { get { return flags; } }
		public bool isGrounded { get { return (flags & CollisionFlags.Below) != 0; } }

		// Moves, stopping at solid boxes, axis by axis.
		public CollisionFlags Move(Vector3 motion)
		{
			flags = CollisionFlags.None;
			Vector3 done = Physics.Sweep(this, motion);
			if (done.y != motion.y) flags |= motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
			if (done.x != motion.x || done.z != motion.z) flags |= CollisionFlags.Sides;
			// There is no step offset, slope limit or skin width here, so the controller never
			// climbs a ledge or slides along a slope: each blocked axis just stops at contact.
			// Unity's CharacterController climbs and slides.
			transform.position = transform.position + done;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		// Applied over the next physics step, to a body of mass 1.
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collision
	{
		internal Collider other;

		public Collider collider { get { return other; } }
		public GameObject gameObject { get { return other.go; } }
		public Transform transform { get { return other.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// Gravity is fixed at Unity's default of (0, -9.81, 0), and there is no Physics.gravity to
		/// change it.
		/// </summary>
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float contact = 0.01f;
		static readonly HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		public static void IgnoreCollision(Collider a, Collider b)
		{
			if (a == null || b == null) return;
			ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
			ignored.Add(new KeyValuePair<Collider, Collider>(b, a));
		}

		static List<Collider> All()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).Live) all.Add((Collider)c);
			return all;
		}

		static bool Overlap(Bounds a, Bounds b, float margin)
		{
			Vector3 d = a.center - b.center, e = a.extents + b.extents;
			return Math.Abs(d.x) < e.x + margin && Math.Abs(d.y) < e.y + margin && Math.Abs(d.z) < e.z + margin;
		}

		// IgnoreCollision stops collisions between the pair; trigger messages still come.
		static bool Related(Collider a, Collider b, bool trigger = false)
		{
			if (a == b || (!trigger && ignored.Contains(new KeyValuePair<Collider, Collider>(a, b)))) return true;
			Rigidbody ra = a.attachedRigidbody;
			return ra != null && ra == b.attachedRigidbody;
		}

		// How far the collider gets along the motion before a solid box stops it, axis by axis (y, x, z).
		internal static Vector3 Sweep(Collider mover, Vector3 motion)
		{
			Bounds box = mover.bounds;
			List<Collider> solids = All().FindAll(c => !c.isTrigger && !Related(mover, c) && !c.transform.IsChildOf(mover.transform));
			Vector3 done = Vector3.zero;
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float want = motion[axis], allowed = want;
				if (want == 0) continue;
				foreach (Collider c in solids)
				{
					Bounds o = c.bounds;
					if (!Beside(box, o, axis)) continue;
					if (want > 0 && o.min[axis] >= box.max[axis] - 1e-4f) allowed = Math.Min(allowed, Math.Max(0, o.min[axis] - box.max[axis]));
					if (want < 0 && o.max[axis] <= box.min[axis] + 1e-4f) allowed = Math.Max(allowed, Math.Min(0, o.max[axis] - box.min[axis]));
				}
				done[axis] = allowed;
				box.center[axis] += allowed;
			}
			return done;
		}

		static bool Beside(Bounds a, Bounds b, int axis)
		{
			for (int i = 0; i < 3; i++)
				if (i != axis && Math.Abs(a.center[i] - b.center[i]) >= a.extents[i] + b.extents[i] - 1e-4f) return false;
			return true;
		}

		// One step: bodies move, then overlaps that start, keep or stop send their messages.
		internal static void Step(float dt)
		{
			foreach (GameObject go in Scene.Live())
			{
				Rigidbody rb = go.activeInHierarchy ? go.rigidbody : null;
				if (rb == null) continue;
				if (rb.isKinematic)
				{
					rb.force = Vector3.zero;
					continue;
				}
				// Only position is integrated here: there is no mass, drag, angular velocity or
				// rotation, unlike Unity's rigidbodies.
				rb.velocity = rb.velocity + rb.force * dt;
				rb.force = Vector3.zero;
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
				Vector3 motion = rb.velocity * dt;
				Collider own = go.collider;
				if (own != null && own.Live && !own.isTrigger)
				{
					Vector3 done = Sweep(own, motion);
					Vector3 v = rb.velocity;
					for (int i = 0; i < 3; i++)
						if (done[i] != motion[i]) v[i] = 0;
					rb.velocity = v;
					motion = done;
				}
				go.transform.position = go.transform.position + motion;
			}
			Contacts();
		}

		/// <summary>
		/// A character controller counts as a body here even without a rigidbody, so its touches
		/// with solid colliders send OnCollision messages. Unity reports a controller's own hits
		/// through OnControllerColliderHit instead.
		/// </summary>
		static bool Body(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

		static void Contacts()
		{
			List<Collider> all = All();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (Related(a, b, a.isTrigger || b.isTrigger) || !(Body(a) || Body(b)) || !Overlap(a.bounds, b.bounds, contact)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					if (!touching.Contains(pair)) pair = new KeyValuePair<Collider, Collider>(b, a);
					now.Add(pair);
					Send(pair, touching.Contains(pair) ? "Stay" : "Enter");
				}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && pair.Key.Live && pair.Value.Live) Send(pair, "Exit");
			touching = now;
		}

		static void Send(KeyValuePair<Collider, Collider> pair, string phase)
		{
			Collider a = pair.Key, b = pair.Value;
			if (!a.Live || !b.Live) return;
			if (a.isTrigger || b.isTrigger)
			{
				Messages.Engine(a.go, "OnTrigger" + phase, b, false);
				if (b.Live && a.Live) Messages.Engine(b.go, "OnTrigger" + phase, a, false);
			}
			else
			{
				Messages.Engine(a.go, "OnCollision" + phase, new Collision { other = b }, false);
				if (b.Live && a.Live) Messages.Engine(b.go, "OnCollision" + phase, new Collision { other = a }, false);
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in All())
			{
				Bounds b = c.bounds;
				float near = 0, far = float.MaxValue;
				bool inside = true, hit = true;
				for (int i = 0; i < 3 && hit; i++)
				{
					if (origin[i] < b.min[i] || origin[i] > b.max[i]) inside = false;
					if (Math.Abs(d[i]) < 1e-8f)
					{
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) hit = false;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					if (near > far) hit = false;
				}
				if (!hit || inside || near > best) continue;
				best = near;
				hitInfo.hitCollider = c;
				hitInfo.distance = near;
				hitInfo.point = origin + d * near;
			}
			return hitInfo.hitCollider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return All().FindAll(c => SphereTouches(c.bounds, position, radius)).ToArray();
		}

		// The layer mask is not kept: every collider counts.
		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{
			return OverlapSphere(position, radius).Length > 0;
		}

		static bool SphereTouches(Bounds b, Vector3 p, float r)
		{
			float d = 0;
			for (int i = 0; i < 3; i++)
			{
				float v = Math.Max(b.min[i], Math.Min(p[i], b.max[i])) - p[i];
				d += v * v;
			}
			return d <= r * r;
		}
	}
}
