/*
 * Waits m_time seconds from Start, then sends m_method as a message to m_object once and disables
 * itself, which stops Update.
 */
using UnityEngine;

public class ActionTimer : MonoBehaviour
{
	public float m_time;
	public GameObject m_object;
	public string m_method;

	
	private void Start()
	{
		// m_time is now the moment it fires.
		m_time += Time.time;
	}

	private void onTimer()
	{
		m_object.SendMessage(m_method);
		enabled = false;
	}

	
	private void Update()
	{
		if (Time.time >= m_time)
			onTimer();
	}
}
