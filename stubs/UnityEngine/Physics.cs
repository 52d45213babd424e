// Stand-in for the engine's physics: colliders as world-space boxes, rigidbodies that keep their
// state, and Physics queries (Raycast, RaycastAll, OverlapSphere) tested against those boxes.
// No body is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5,
	}

	/// <summary>
	/// Its world bounds are a unit box at its transform, scaled by it.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null)
						return r;
				}
				return null;
			}
		}

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Abs(transform.lossyScale)); }
		}

		internal static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}

		internal static float MaxAbs(Vector3 v)
		{
			return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z)));
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			// As in the engine, a ray that starts inside the collider does not hit it.
			Bounds box = bounds;
			float d;
			if (!enabled || box.Contains(ray.origin) || !box.IntersectRay(ray, out d) || d > distance)
				return false;
			hitInfo = new RaycastHit(this, ray.GetPoint(d), d, box);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale))); }
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		public override Bounds bounds
		{
			get { float r = radius * MaxAbs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * r); }
		}
	}

	/// <summary>
	/// direction: 0, 1, 2 for the X, Y, Z axis.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		public override Bounds bounds
		{
			get
			{
				Vector3 local = Vector3.one * 2f * radius;
				local[direction] = Math.Max(height, 2f * radius);
				Vector3 size = transform.rotation * Vector3.Scale(local, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), Abs(size));
			}
		}
	}

	public class MeshCollider : Collider
	{
	}

	/// <summary>
	/// Keeps velocity and mass; forces change the velocity. Nothing moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public bool detectCollisions = true;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			}
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			float m = d.magnitude;
			if (explosionRadius > 0f && m > explosionRadius)
				return;
			float falloff = explosionRadius > 0f ? 1f - m / explosionRadius : 1f;
			AddForce((m > 0f ? d / m : Vector3.up) * explosionForce * falloff, ForceMode.Impulse);
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
		}

		public void WakeUp()
		{
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];

		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct RaycastHit
	{
		private Collider m_collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		internal RaycastHit(Collider collider, Vector3 point, float distance, Bounds box)
		{
			m_collider = collider;
			this.point = point;
			this.distance = distance;
			// The normal is the box face the point lies on.
			Vector3 rel = point - box.center, ext = box.extents;
			int axis = 0;
			float best = -1f;
			for (int i = 0; i < 3; i++)
			{
				float f = ext[i] > 0f ? Math.Abs(rel[i]) / ext[i] : 0f;
				if (f > best) { best = f; axis = i; }
			}
			normal = Vector3.zero;
			normal[axis] = rel[axis] >= 0f ? 1f : -1f;
		}

		public Collider collider { get { return m_collider; } }
		public Transform transform { get { return m_collider != null ? m_collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_collider != null ? m_collider.attachedRigidbody : null; } }
	}

	/// <summary>
	/// Layers 0 to 7 have the engine's built-in names; any other name gets the next free layer
	/// from 8 on the first time it is asked for, standing in for the project's layer settings.
	/// </summary>
	public struct LayerMask
	{
		private static readonly List<string> s_names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "" };
		private int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m = new LayerMask(); m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return -1;
			int i = s_names.IndexOf(layerName);
			if (i >= 0)
				return i;
			if (s_names.Count >= 32)
				return -1;
			s_names.Add(layerName);
			return s_names.Count - 1;
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < s_names.Count ? s_names[layer] : "";
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		/// <summary>
		/// The nearest hit among enabled colliders of active objects on the mask's layers.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		/// <summary>
		/// Sorted nearest first.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance))
					hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				Vector3 lo = b.min, hi = b.max, closest = Vector3.zero;
				for (int i = 0; i < 3; i++)
					closest[i] = Mathf.Clamp(position[i], lo[i], hi[i]);
				if ((closest - position).sqrMagnitude <= radius * radius)
					found.Add(c);
			}
			return found.ToArray();
		}

		private static List<Collider> Colliders(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.Components)
			{
				Collider col = c as Collider;
				if (col != null && !col.m_destroyed && col.enabled && col.gameObject.activeInHierarchy && (layerMask & (1 << col.gameObject.layer)) != 0)
					list.Add(col);
			}
			return list;
		}
	}
}
