// Stand-in for the GoKit tweening library (prime31): Go runs tweens in the frame loop; a GoTween
// moves a Vector3 property of its target (a Transform's eulerAngles, say) linearly from its value
// at the tween's first frame to the configured end over the duration.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Go : MonoBehaviour
{
	private static Go s_instance;
	private readonly List<GoTween> m_tweens = new List<GoTween>();

	/// <summary>
	/// Starts the tween; a hidden object kept across level loads runs it.
	/// </summary>
	public static void addTween(GoTween tween)
	{
		if (s_instance == null)
		{
			GameObject go = new GameObject("GoKit");
			DontDestroyOnLoad(go);
			s_instance = go.AddComponent<Go>();
		}
		s_instance.m_tweens.Add(tween);
	}

	private void Update()
	{
		foreach (GoTween tween in m_tweens.ToArray())
			if (!tween.Update(Time.deltaTime))
				m_tweens.Remove(tween);
	}
}

public class GoTweenConfig
{
	internal readonly List<KeyValuePair<string, Vector3>> m_properties = new List<KeyValuePair<string, Vector3>>();
	internal readonly List<bool> m_relative = new List<bool>();

	public GoTweenConfig eulerAngles(Vector3 endValue, bool isRelative = false)
	{
		m_properties.Add(new KeyValuePair<string, Vector3>("eulerAngles", endValue));
		m_relative.Add(isRelative);
		return this;
	}
}

public class GoTween
{
	private readonly object m_target;
	private readonly float m_duration;
	private readonly GoTweenConfig m_config;
	private readonly bool m_isFrom;
	private float m_elapsed;
	private Vector3[] m_start;
	private Vector3[] m_end;

	/// <summary>
	/// isFrom runs the tween backwards: from the configured values to the current ones.
	/// </summary>
	public GoTween(object target, float duration, GoTweenConfig config, bool isFrom)
	{
		m_target = target;
		m_duration = duration;
		m_config = config;
		m_isFrom = isFrom;
	}

	private PropertyInfo Property(int i)
	{
		return m_target.GetType().GetProperty(m_config.m_properties[i].Key);
	}

	/// <summary>
	/// Advances the tween; false once it has ended or its target is destroyed.
	/// </summary>
	internal bool Update(float deltaTime)
	{
		Object unityTarget = m_target as Object;
		if (m_target == null || ((object)unityTarget != null && unityTarget == null))
			return false;
		int n = m_config.m_properties.Count;
		if (m_start == null)
		{
			m_start = new Vector3[n];
			m_end = new Vector3[n];
			for (int i = 0; i < n; i++)
			{
				Vector3 current = (Vector3)Property(i).GetValue(m_target, null);
				Vector3 end = m_config.m_properties[i].Value + (m_config.m_relative[i] ? current : Vector3.zero);
				m_start[i] = m_isFrom ? end : current;
				m_end[i] = m_isFrom ? current : end;
			}
		}
		m_elapsed += deltaTime;
		float t = m_duration > 0f ? Mathf.Clamp01(m_elapsed / m_duration) : 1f;
		for (int i = 0; i < n; i++)
			Property(i).SetValue(m_target, Vector3.LerpUnclamped(m_start[i], m_end[i], t), null);
		return t < 1f;
	}
}
