// Stand-in for the engine's physics: colliders as world-space boxes and Physics queries (Raycast,
// RaycastAll) tested against those boxes. No body is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Its world bounds are a unit box at its transform, scaled by it.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Abs(transform.lossyScale)); }
		}

		internal static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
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

	/// <summary>
	/// A force changes its velocity as its mass allows; nothing moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;
		public Vector3 velocity;
		public float mass = 1f;

		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.deltaTime / mass); }
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		private Collider m_collider;
		public Vector3 normal;
		public Vector3 point;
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
	}

	/// <summary>
	/// Layers 0 to 7 have the engine's built-in names; any other name gets the next free layer
	/// from 8 on the first time it is asked for, standing in for the project's layer settings.
	/// </summary>
	public struct LayerMask
	{
		private static readonly List<string> s_names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "" };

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
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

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
