// Stand-in for the game engine's physics (UnityEngine), kept plain: box and capsule colliders, rigidbodies that
// move each frame, raycasts, and collision and trigger entries on the first frame two colliders meet.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal Vector3? lastCenter;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		/// <summary>Distance along the ray to the surface, or -1; the ray is a unit direction.</summary>
		internal abstract float Intersect(Ray ray, out Vector3 normal);
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		Vector3 HalfSize()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}

		internal override float Intersect(Ray ray, out Vector3 normal)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = inv * (ray.origin - WorldCenter), d = inv * ray.direction, h = HalfSize();
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0; float sign = 1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f) { if (Math.Abs(os[i]) > hs[i]) { normal = Vector3.zero; return -1; } continue; }
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				float s = -1;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1; }
				if (t1 > near) { near = t1; axis = i; sign = s; }
				far = Math.Min(far, t2);
			}
			normal = Vector3.zero;
			if (near > far || near < 0) return -1;
			Vector3 n = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
			normal = transform.rotation * (n * sign);
			return near;
		}

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 h = HalfSize(), c = WorldCenter, e = Vector3.zero;
			foreach (Vector3 axis in new[] { Vector3.right * h.x, Vector3.up * h.y, Vector3.forward * h.z })
			{
				Vector3 w = transform.rotation * axis;
				e += new Vector3(Math.Abs(w.x), Math.Abs(w.y), Math.Abs(w.z));
			}
			min = c - e; max = c + e;
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = transform.lossyScale;
			r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
			float half = Math.Max(0, height * Math.Abs(s.y) / 2 - r);
			Vector3 axis = transform.up * half, c = WorldCenter;
			a = c - axis; b = c + axis;
		}

		static float Sphere(Ray ray, Vector3 c, float r)
		{
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), h = b * b - (Vector3.Dot(oc, oc) - r * r);
			if (h < 0) return -1;
			float t = -b - (float)Math.Sqrt(h);
			return t;
		}

		internal override float Intersect(Ray ray, out Vector3 normal)
		{
			Vector3 a, b; float r;
			Segment(out a, out b, out r);
			Vector3 ba = b - a, oa = ray.origin - a, rd = ray.direction;
			float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, rd), baoa = Vector3.Dot(ba, oa);
			float best = -1;
			float A = baba - bard * bard;
			if (baba > 1e-9f && Math.Abs(A) > 1e-9f)
			{
				float B = baba * Vector3.Dot(rd, oa) - baoa * bard, C = baba * Vector3.Dot(oa, oa) - baoa * baoa - r * r * baba;
				float h = B * B - A * C;
				if (h >= 0)
				{
					float t = (-B - (float)Math.Sqrt(h)) / A, y = baoa + t * bard;
					if (t >= 0 && y > 0 && y < baba) best = t;
				}
			}
			foreach (Vector3 end in new[] { a, b })
			{
				float t = Sphere(ray, end, r);
				if (t >= 0 && (best < 0 || t < best)) best = t;
			}
			normal = Vector3.zero;
			if (best < 0) return -1;
			Vector3 p = ray.GetPoint(best);
			float k = baba > 1e-9f ? Mathf.Clamp01(Vector3.Dot(p - a, ba) / baba) : 0;
			normal = (p - (a + ba * k)).normalized;
			return best;
		}

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 a, b; float r;
			Segment(out a, out b, out r);
			Vector3 e = new Vector3(r, r, r);
			min = new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)) - e;
			max = new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)) + e;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Moves the transform at once; Unity's MovePosition takes effect at the next physics step
		/// instead.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Terrain : Behaviour
	{
		/// <summary>The ground height the host sets.</summary>
		public float height;
		public static Terrain activeTerrain { get { return Engine.Scene().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Terrain>()).FirstOrDefault(t => t != null); } }
		/// <summary>
		/// Gives the one height the host set, whatever the position; Unity samples the terrain's
		/// heightmap under the given point.
		/// </summary>
		public float SampleHeight(Vector3 position) { return height; }
	}

	public static class Physics
	{
		/// <summary>
		/// A fixed float here, applied only downward along y in Step; Unity's Physics.gravity is a
		/// settable Vector3 that defaults to (0, -9.81, 0).
		/// </summary>
		public const float gravity = 9.8f;

		static List<Collider> Colliders()
		{
			return Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, float.PositiveInfinity, Colliders(), out hit); }

		static bool Cast(Ray ray, float maxDistance, IEnumerable<Collider> colliders, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider c in colliders)
			{
				Vector3 n;
				float t = c.Intersect(ray, out n);
				if (t >= 0 && t <= maxDistance && (hit.collider == null || t < hit.distance))
					hit = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = c };
			}
			return hit.collider != null;
		}

		/// <summary>
		/// Compares world axis-aligned bounds, so rotated boxes and capsules count as overlapping
		/// more often than with Unity's exact shapes.
		/// </summary>
		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>Whether a moved through b since the last frame.</summary>
		static bool Swept(Collider a, Collider b)
		{
			Vector3 move = a.WorldCenter - a.lastCenter.Value;
			float length = move.magnitude;
			RaycastHit hit;
			return length > 1e-4f && Cast(new Ray(a.lastCenter.Value, move), length, new[] { b }, out hit);
		}

		/// <summary>
		/// Moves bodies without resolving contacts, so they pass through each other, and sends only
		/// Enter messages; Unity also separates bodies and sends Stay and Exit messages.
		/// </summary>
		internal static void Step(float dt, HashSet<long> contacts)
		{
			foreach (Rigidbody rb in Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (rb.destroyed || rb.isKinematic || rb.constraints == RigidbodyConstraints.FreezeAll) continue;
				Vector3 v = rb.velocity, p = rb.position + v * dt;
				if (rb.useGravity)
				{
					p.y -= 0.5f * gravity * dt * dt;
					v.y -= gravity * dt;
				}
				rb.position = p;
				rb.velocity = v;
			}
			List<Collider> all = Colliders();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
					bool aBody = a.GetComponent<Rigidbody>() != null, bBody = b.GetComponent<Rigidbody>() != null;
					bool aMoved = a.lastCenter.HasValue && a.lastCenter.Value != a.WorldCenter;
					bool bMoved = b.lastCenter.HasValue && b.lastCenter.Value != b.WorldCenter;
					if (!aBody && !bBody && !aMoved && !bMoved) continue;
					if (!Overlap(a, b) && !(aMoved && Swept(a, b)) && !(bMoved && Swept(b, a))) continue;
					long key = ((long)Math.Min(a.GetInstanceID(), b.GetInstanceID()) << 32) | (uint)Math.Max(a.GetInstanceID(), b.GetInstanceID());
					now.Add(key);
					if (contacts.Contains(key)) continue;
					// Unlike Unity, which needs a Rigidbody on at least one side for any collision
					// or trigger message, a collider that only had its transform moved still
					// counts here, and such a pair is reported as a trigger.
					bool trigger = a.isTrigger || b.isTrigger || (!aBody && !bBody);
					Send(a, b, trigger);
					Send(b, a, trigger);
				}
			contacts.Clear();
			contacts.UnionWith(now);
			foreach (Collider c in all) if (!c.destroyed) c.lastCenter = c.WorldCenter;
		}

		static void Send(Collider to, Collider other, bool trigger)
		{
			if (!to || !other) return;
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed)
				{
					if (trigger) Engine.Call(b, "OnTriggerEnter", new object[] { other }, false);
					else Engine.Call(b, "OnCollisionEnter", new object[] { new Collision { collider = other } }, false);
				}
		}
	}
}
