// Stand-in for Unity's physics: rigidbodies move by velocity, gravity and drag, and a plain overlap test of
// colliders (sphere, box, or the object's scale) sends OnTriggerEnter/Stay and OnCollisionEnter where at least
// one side has a Rigidbody. There is no collision response. Raycast tests the same shapes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// Velocity changes at once by force / mass over one fixed step; Unity's default force mode
		/// gathers the force and applies it in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}
		// The world bounds: a box of the object's scale.
		internal virtual void Box(out Vector3 min, out Vector3 max) { Corners(Vector3.zero, Vector3.one, out min, out max); }
		internal void Corners(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			Transform t = transform;
			Vector3 position = t.position, scale = t.lossyScale;
			Quaternion rotation = t.rotation;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = position + rotation * Vector3.Scale(scale, center + Vector3.Scale(size * 0.5f, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1)));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override void Box(out Vector3 min, out Vector3 max) { Corners(center, size, out min, out max); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal Vector3 worldCenter { get { return transform.TransformPoint(center); } }
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 r = new Vector3(worldRadius, worldRadius, worldRadius);
			min = worldCenter - r; max = worldCenter + r;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) { ignoredLayers.Add((layer1, layer2)); ignoredLayers.Add((layer2, layer1)); }
			else { ignoredLayers.Remove((layer1, layer2)); ignoredLayers.Remove((layer2, layer1)); }
		}
		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add((a, b)); ignored.Add((b, a)); }

		internal static void Reset() { ignoredLayers.Clear(); ignored.Clear(); touching.Clear(); }
		internal static void Clear() { touching.Clear(); ignored.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed); }

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject o in Runtime.objects)
				if (o.live && o.active)
					foreach (Component c in o.components)
						if (c is Collider && !c.destroyed && ((Collider)c).enabled) yield return (Collider)c;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject o in Runtime.objects.ToArray())
			{
				Rigidbody rb = o.live ? o.rigidbody : null;
				if (!rb || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) rb.velocity.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) rb.velocity.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) rb.velocity.z = 0;
				// Only position is integrated: angularVelocity, angularDrag and FreezeRotation
				// never take effect here, unlike Unity, which also rotates the body.
				o.transform.position += rb.velocity * dt;
			}
			// Each collider's body and bounds once a step; pairs need a body on at least one side.
			var all = Colliders().Select(c => { Vector3 min, max; c.Box(out min, out max); return (c: c, rb: c.attachedRigidbody, min: min, max: max); }).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<Action>();
			for (int i = 0; i < all.Length; i++)
			{
				if (!all[i].rb) continue;
				for (int j = 0; j < all.Length; j++)
				{
					if (j == i || all[j].rb && j < i || all[j].rb == all[i].rb) continue;
					if (all[i].min.x > all[j].max.x || all[i].max.x < all[j].min.x || all[i].min.z > all[j].max.z || all[i].max.z < all[j].min.z
						|| all[i].min.y > all[j].max.y || all[i].max.y < all[j].min.y) continue;
					Collider a = all[i].c, b = all[j].c;
					if (ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || ignored.Contains((a, b))) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					bool stay = touching.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						string m = stay ? "OnTriggerStay" : "OnTriggerEnter";
						events.Add(() => { Deliver(a, m, b); Deliver(b, m, a); });
					}
					else if (!stay)
						events.Add(() => { Deliver(a, "OnCollisionEnter", Hit(b, a)); Deliver(b, "OnCollisionEnter", Hit(a, b)); });
				}
			}
			// Pairs that stop touching are simply dropped, so no OnTriggerExit, OnCollisionStay or
			// OnCollisionExit is ever sent, as Unity would send.
			touching = now;
			foreach (Action e in events) e();
		}

		static Collision Hit(Collider other, Collider self)
		{
			Vector3 min, max;
			self.Box(out min, out max);
			Vector3 c = other is SphereCollider ? ((SphereCollider)other).worldCenter : other.transform.position;
			Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
			// relativeVelocity is left zero here, where Unity fills it in.
			return new Collision { gameObject = other.gameObject, collider = other, rigidbody = other.attachedRigidbody,
				contacts = new[] { new ContactPoint { point = p, normal = (c - p).normalized } } };
		}

		// Messages go to the collider's object and, for a compound body, to the rigidbody's object.
		static void Deliver(Collider to, string message, object arg)
		{
			if (to.destroyed || to.gameObject.destroyed) return;
			Runtime.SendAll(to.gameObject, message, arg);
			Rigidbody rb = to.attachedRigidbody;
			if (rb && rb.gameObject != to.gameObject) Runtime.SendAll(rb.gameObject, message, arg);
		}

		static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			if (sa && sb)
			{
				float r = sa.worldRadius + sb.worldRadius;
				return (sa.worldCenter - sb.worldCenter).sqrMagnitude <= r * r;
			}
			if (sb) { Collider t = a; a = b; b = t; sa = sb; }
			Vector3 min, max;
			b.Box(out min, out max);
			if (sa)
			{
				Vector3 c = sa.worldCenter;
				Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
				return (p - c).sqrMagnitude <= sa.worldRadius * sa.worldRadius;
			}
			Vector3 amin, amax;
			a.Box(out amin, out amax);
			return amin.x <= max.x && amax.x >= min.x && amin.y <= max.y && amax.y >= min.y && amin.z <= max.z && amax.z >= min.z;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders())
			{
				// Triggers are always skipped, whereas Unity's Raycast hits triggers by default
				// (Physics.queriesHitTriggers).
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger) continue;
				float t;
				if (!Cast(c, origin, d, out t) || t > maxDistance || t >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { distance = t, point = origin + d * t, collider = c };
			}
			return hitInfo.collider != null;
		}

		static bool Cast(Collider c, Vector3 o, Vector3 d, out float t)
		{
			SphereCollider s = c as SphereCollider;
			if (s)
			{
				Vector3 oc = o - s.worldCenter;
				float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - s.worldRadius * s.worldRadius, disc = b * b - q;
				t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
				// An origin inside the sphere reports a hit at distance 0, where Unity's Raycast
				// does not detect colliders that contain its origin; the box test below acts the
				// same way, since lo starts at 0.
				if (t < 0) t = 0;
				return disc >= 0 && -b + Math.Sqrt(Math.Max(disc, 0)) >= 0;
			}
			Vector3 min, max;
			c.Box(out min, out max);
			float lo = 0, hi = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) { t = 0; return false; } continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				lo = Math.Max(lo, Math.Min(t1, t2)); hi = Math.Min(hi, Math.Max(t1, t2));
			}
			t = lo;
			return lo <= hi;
		}
	}
}
