// Stand-in for the engine's Transform: local position, rotation and scale under a parent, the
// world pose derived through the parents, the child list and lookups by name or path.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		// degrees about Z, X, then Y, as the engine turns; read back from -180 to 180
		public Vector3 eulerAngles
		{
			// Unity reads eulerAngles back in the range 0 to 360. This stub returns -180 to 180,
			// so a tilt of -30 degrees comes back as -30, not 330.
			get
			{
				Quaternion q = rotation;
				return new Vector3((float)Math.Asin(Mathf.Clamp(2f * (q.w * q.x - q.y * q.z), -1f, 1f)), (float)Math.Atan2(2f * (q.w * q.y + q.x * q.z),
					1f - 2f * (q.x * q.x + q.y * q.y)), (float)Math.Atan2(2f * (q.w * q.z + q.x * q.y), 1f - 2f * (q.x * q.x + q.z * q.z))) / Mathf.Deg2Rad;
			}
			set { rotation = Quaternion.AngleAxis(value.y, Vector3.up) * Quaternion.AngleAxis(value.x, Vector3.right) * Quaternion.AngleAxis(value.z, Vector3.forward); }
		}

		public Vector3 lossyScale
		{
			// Unity's lossyScale also takes the parents' rotation into account. Here the scales
			// are only multiplied component by component, which agrees with Unity only while the
			// rotations keep the axes aligned.
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_localPosition, m_localRotation, m_localScale);
				return m_parent == null ? local : m_parent.localToWorldMatrix * local;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }

		/// <summary>
		/// Setting the parent keeps the world pose.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_parent)
				return;
			for (Transform p = parent; p != null; p = p.m_parent)
				if (p == this)
				{
					Console.Error.WriteLine("Setting the parent of '" + name + "' to itself or its child is not allowed.");
					return;
				}
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = parent;
			if (parent != null)
				parent.m_children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
				m_localScale = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
			}
			gameObject.RefreshActive();
		}

		private static float Divide(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_children.ToArray())
				child.parent = null;
		}

		public Transform root
		{
			get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; }
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}

		/// <summary>
		/// A direct child by name, or a path of names ("arm/hand") below this transform.
		/// </summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1E-10f)
				rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
