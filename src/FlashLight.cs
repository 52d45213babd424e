/*
 * Switches the attached light on for m_flashTime seconds per Flash call; calling Flash again
 * during a flash restarts the timer.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class FlashLight : MonoBehaviour {
    private Light m_light;

    private float m_flashTimeLeft = 0f;

	public float m_flashTime = 0.1f;

	void Awake () {
        m_light = gameObject.GetComponent<Light>();
        // The light stays dark until the first Flash.
        m_light.enabled = false;
	}

    public void Flash()
    {
        m_light.enabled = true;
        m_flashTimeLeft = m_flashTime;
    }
	
    void Update()
    {
        if (m_flashTimeLeft <= 0)
            return;

        m_flashTimeLeft -= Time.deltaTime;
        if (m_flashTimeLeft <= 0)
        {
            m_light.enabled = false;
        }
    }
}
