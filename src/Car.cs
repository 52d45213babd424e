/*
 * With drag set, moves forward at a speed that decays by drag per second; otherwise measures speed
 * from each frame's movement.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
	public float m_drag;
	private float m_speed;
	private Vector3 m_lastPosition;

	private void LateUpdate ()
	{
		if (m_drag > 0f)
			transform.position += transform.forward * (m_speed *= 1f - Mathf.Min(1f, m_drag * Time.deltaTime)) * Time.deltaTime;
		else
			m_speed = Vector3.Distance(transform.position, m_lastPosition) / Time.deltaTime;
		m_lastPosition = transform.position;
	}
}
