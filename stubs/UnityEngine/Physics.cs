// Stand-in for the Unity engine's physics: no solver. Bodies move by their velocities and gravity, and overlapping
// bounds raise the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Step moves every moving 3D and 2D body, then pairs each enabled collider on a body with the
	/// colliders it overlaps and compares those pairs with the last step's to send Enter, Stay and
	/// Exit messages through Raise and Tell.
	/// </summary>
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 Extents() { return Abs(transform.lossyScale) * 0.5f; }
		internal virtual Vector3 LocalCenter() { return Vector3.zero; }
		public Bounds bounds
		{
			get
			{
				Vector3 e = Extents();
				Quaternion r = transform.rotation;
				Vector3 ax = Abs(r * new Vector3(e.x, 0f, 0f)), ay = Abs(r * new Vector3(0f, e.y, 0f)), az = Abs(r * new Vector3(0f, 0f, e.z));
				return new Bounds(transform.TransformPoint(LocalCenter()), (ax + ay + az) * 2f);
			}
		}
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		internal virtual bool Is2D { get { return false; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 Extents() { return Abs(Vector3.Scale(transform.lossyScale, size)) * 0.5f; }
		internal override Vector3 LocalCenter() { return center; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 Extents() { Vector3 s = Abs(transform.lossyScale); return Vector3.one * radius * Math.Max(s.x, Math.Max(s.y, s.z)); }
		internal override Vector3 LocalCenter() { return center; }
	}

	public class Collider2D : Collider
	{
		public Vector2 offset = Vector2.zero;
		internal override bool Is2D { get { return true; } }
		internal override Vector3 LocalCenter() { return offset; }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector3 Extents() { return Abs(Vector3.Scale(transform.lossyScale, new Vector3(size.x, size.y, 1f))) * 0.5f; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public bool isKinematic, useGravity = true, freezeRotation;

		static Vector3 Change(Vector3 v, float mass, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return v / mass * Time.fixedDeltaTime;
				case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
				case ForceMode.Impulse: return v / mass;
				default: return v;
			}
		}
		public void AddTorque(Vector3 t, ForceMode mode)
		{
			angularVelocity += Change(t, mass, mode);
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
		public void AddRelativeTorque(Vector3 t, ForceMode mode) { AddTorque(transform.rotation * t, mode); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic, simulated = true;
	}

	/// <summary>
	/// Only the other object is carried, unlike Unity's Collision, which also gives contacts and
	/// relative velocity.
	/// </summary>
	public class Collision
	{
		internal Collider other;
		public GameObject gameObject { get { return other.gameObject; } }
	}

	public class Collision2D
	{
		internal Collider2D other;
		public GameObject gameObject { get { return other.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static bool Moving(Collider c)
		{
			Rigidbody r = c.attachedRigidbody;
			if (r != null) return !r.isKinematic;
			Rigidbody2D r2 = c.GetComponentInParent<Rigidbody2D>();
			return r2 != null && !r2.isKinematic && r2.simulated;
		}
		static bool Body(Collider c) { return c.attachedRigidbody != null || c.GetComponentInParent<Rigidbody2D>() != null; }

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody r in UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
			{
				if (r.useGravity) r.velocity += gravity * dt;
				r.velocity *= 1f / (1f + r.drag * dt);
				r.transform.position += r.velocity * dt;
				if (r.freezeRotation) continue;
				r.angularVelocity *= 1f / (1f + r.angularDrag * dt);
				float w = r.angularVelocity.magnitude;
				if (w > 0f) r.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, r.angularVelocity) * r.transform.rotation;
			}
			foreach (Rigidbody2D r in UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Where(b => !b.isKinematic && b.simulated))
			{
				// 2D bodies fall by Physics.gravity here, unlike Unity, which uses
				// Physics2D.gravity for them.
				r.velocity += (Vector2)gravity * r.gravityScale * dt;
				r.transform.position += (Vector3)(r.velocity * dt);
			}
			List<Collider> all = UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in all.Where(Body))
				foreach (Collider b in all)
				{
					if (a == b || a.Is2D != b.Is2D || (Body(b) && b.GetInstanceID() < a.GetInstanceID())) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Moving(a) && !Moving(b)) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					// Spheres and rotated boxes are tested as their enclosing axis-aligned boxes,
					// so they touch sooner than in Unity.
					Bounds x = a.bounds, y = b.bounds;
					if (a.Is2D) { x.extents = new Vector3(x.extents.x, x.extents.y, 1E+06f); y.extents = new Vector3(y.extents.x, y.extents.y, 1E+06f); }
					if (x.Intersects(y)) now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> p in now.Where(p => !touching.Contains(p))) Raise(p, "Enter");
			foreach (Tuple<Collider, Collider> p in now.Where(p => touching.Contains(p))) Raise(p, "Stay");
			foreach (Tuple<Collider, Collider> p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Raise(p, "Exit");
			touching = now;
		}

		static void Raise(Tuple<Collider, Collider> p, string phase)
		{
			bool trigger = p.Item1.isTrigger || p.Item2.isTrigger, flat = p.Item1.Is2D;
			if (trigger) { Tell(p.Item1, p.Item2, "OnTrigger" + phase + (flat ? "2D" : ""), p.Item2); Tell(p.Item2, p.Item1, "OnTrigger" + phase + (flat ? "2D" : ""), p.Item1); }
			else if (flat) { Tell(p.Item1, p.Item2, "OnCollision" + phase + "2D", new Collision2D { other = (Collider2D)p.Item2 }); Tell(p.Item2, p.Item1, "OnCollision" + phase + "2D", new Collision2D { other = (Collider2D)p.Item1 }); }
			else { Tell(p.Item1, p.Item2, "OnCollision" + phase, new Collision { other = p.Item2 }); Tell(p.Item2, p.Item1, "OnCollision" + phase, new Collision { other = p.Item1 }); }
		}

		static void Tell(Collider self, Collider other, string message, object arg)
		{
			if (!self || !self.gameObject.activeInHierarchy) return;
			// Only enabled scripts get the message, unlike Unity, which also sends collision and
			// trigger messages to disabled ones.
			foreach (Component c in self.gameObject.GetComponents<MonoBehaviour>().Where(m => m.enabled)) Engine.Call(c, message, new[] { arg });
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject)
				foreach (Component c in r.gameObject.GetComponents<MonoBehaviour>().Where(m => m.enabled)) Engine.Call(c, message, new[] { arg });
		}
	}
}
