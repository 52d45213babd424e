/*
 * Flash sets the scale and lifetime; the renderer stays enabled only while time remains.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
	private float m_timeLeft;

	public void Flash (float scale, float time)
	{
		transform.localScale = Vector3.one * scale;
		m_timeLeft = time;
	}

	private void Update ()
	{
		renderer.enabled = (m_timeLeft -= Time.deltaTime) > 0f;
	}
}
