// Stand-in for the spline-animation scripts the game uses (sSplineAnimation with its Utility
// helper, and the SplineController that drives an object along the children of a root object):
// Catmull-Rom curves through the path's points.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum SplineInterpolationType
{
	SplinICAtmullRom,
}

public static class Utility
{
	/// <summary>
	/// Turns the object to face the target's position.
	/// </summary>
	public static void lookTowards(GameObject gameObject, Transform target)
	{
		gameObject.transform.LookAt(target.position);
	}

	internal static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		float t2 = t * t, t3 = t2 * t;
		return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
	}
}

public class sSplineAnimation
{
	private readonly Transform[] m_path;

	/// <summary>
	/// Sampling by count (sampleLoop) needs neither the duration nor the loop flag; Catmull-Rom is
	/// the only interpolation.
	/// </summary>
	public sSplineAnimation(Transform[] path, float duration, SplineInterpolationType type, bool loop)
	{
		m_path = path;
	}

	/// <summary>
	/// One pass round the closed curve through the path: count samples per segment, each a
	/// Transform at the curve's point facing along it. One hidden object serves as that Transform
	/// and is destroyed when the pass ends.
	/// </summary>
	public IEnumerator sampleLoop(int count)
	{
		int n = m_path.Length;
		if (n == 0 || count <= 0)
			yield break;
		GameObject sample = new GameObject("SplineSample");
		for (int i = 0; i < n; i++)
		{
			for (int k = 0; k < count; k++)
			{
				float t = (float)k / count;
				Vector3 p = Point(i, t);
				Vector3 ahead = Point(i, t + 0.01f) - p;
				sample.transform.position = p;
				if (ahead.sqrMagnitude > 1E-10f)
					sample.transform.rotation = Quaternion.LookRotation(ahead);
				yield return sample.transform;
			}
		}
		Object.Destroy(sample);
	}

	private Vector3 Point(int i, float t)
	{
		int n = m_path.Length;
		return Utility.CatmullRom(m_path[(i - 1 + n) % n].position, m_path[i].position, m_path[(i + 1) % n].position, m_path[(i + 2) % n].position, t);
	}
}

/// <summary>
/// Moves its object along a Catmull-Rom curve through SplineRoot's children (in order) over
/// Duration seconds, facing along the curve. At the end it stops and sends OnPathEnd to its
/// object. Disabling the component pauses it.
/// </summary>
public class SplineController : MonoBehaviour
{
	public GameObject SplineRoot;
	public float Duration = 10f;

	private Vector3[] m_points;
	private float m_time;
	private bool m_running;

	public void FollowSpline()
	{
		List<Vector3> points = new List<Vector3>();
		if (SplineRoot != null)
			foreach (Transform child in SplineRoot.transform)
				points.Add(child.position);
		m_points = points.ToArray();
		m_time = 0f;
		m_running = m_points.Length >= 2;
		if (m_running)
			transform.position = m_points[0];
	}

	private Vector3 Point(float u)
	{
		int segments = m_points.Length - 1;
		int i = Mathf.Min((int)(u * segments), segments - 1);
		float t = u * segments - i;
		Vector3 p1 = m_points[i], p2 = m_points[i + 1];
		Vector3 p0 = i > 0 ? m_points[i - 1] : 2f * p1 - p2;
		Vector3 p3 = i + 2 < m_points.Length ? m_points[i + 2] : 2f * p2 - p1;
		return Utility.CatmullRom(p0, p1, p2, p3, t);
	}

	private void Update()
	{
		if (!m_running)
			return;
		m_time += Time.deltaTime;
		float u = Duration > 0f ? Mathf.Clamp01(m_time / Duration) : 1f;
		Vector3 p = Point(u);
		Vector3 dir = p - transform.position;
		if (dir.sqrMagnitude > 1E-10f)
			transform.rotation = Quaternion.LookRotation(dir);
		transform.position = p;
		if (u < 1f)
			return;
		m_running = false;
		SendMessage("OnPathEnd", SendMessageOptions.DontRequireReceiver);
	}
}
