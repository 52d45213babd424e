// Stand-in for the GoKit tweening library (prime31): Go runs tweens in the frame loop; a GoTween
// turns a Transform's eulerAngles linearly from its value at the tween's first frame to the
// configured end over the duration.
using System.Collections.Generic;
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
	internal Vector3 m_eulerAngles;

	public GoTweenConfig eulerAngles(Vector3 endValue)
	{
		m_eulerAngles = endValue;
		return this;
	}
}

public class GoTween
{
	private readonly Transform m_target;
	private readonly float m_duration;
	private readonly GoTweenConfig m_config;
	private float m_elapsed;
	private Vector3 m_start;

	/// <summary>
	/// The target is a Transform; isFrom (run backwards) is not stood in for.
	/// </summary>
	public GoTween(object target, float duration, GoTweenConfig config, bool isFrom)
	{
		m_target = (Transform)target;
		m_duration = duration;
		m_config = config;
	}

	/// <summary>
	/// Advances the tween; false once it has ended or its target is destroyed.
	/// </summary>
	internal bool Update(float deltaTime)
	{
		if (m_target == null)
			return false;
		if (m_elapsed == 0f)
			m_start = m_target.eulerAngles;
		m_elapsed += deltaTime;
		float t = m_duration > 0f ? Mathf.Clamp01(m_elapsed / m_duration) : 1f;
		m_target.eulerAngles = Vector3.LerpUnclamped(m_start, m_config.m_eulerAngles, t);
		return t < 1f;
	}
}
