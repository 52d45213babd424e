/*
 * Places a blob shadow on the ground under a source transform. Each Update casts a ray straight
 * down up to 2 units, ignoring the enemies layer. If nothing is hit the shadow is hidden;
 * otherwise it sits 0.15 units above the hit and shrinks with height. SetShadowSource must be
 * called before the first Update.
 */
using UnityEngine;

public class EnemyShadow : MonoBehaviour
{
	private const float PICK_DISTANCE = 2.0f;
	private const float SHADOW_GAP = 0.15f;
	private const float MAX_SHADOW_DISTANCE = 2;
	private const float SCALE_AT_MAX_SHADOW_DISTANCE = 0.01f;
	private const float MIN_SHADOW_DISTANCE = 0.2f;
	private const float SCALE_AT_MIN_SHADOW_DISTANCE = 2.0f;
	
	private Transform m_transform;
	private Renderer m_renderer;
	private Transform m_shadowSourceTransform;
	private int m_layerMask;

	public void SetShadowSource (Transform t)
	{
		m_shadowSourceTransform = t;
	}

	private void Start ()
	{
		m_transform = transform;
		m_renderer = renderer;
		// Every default raycast layer except the enemies layer.
		m_layerMask = Physics.DefaultRaycastLayers & ~(1 << LayerMask.NameToLayer(Environment.LayerEnemies));
	}

	private void Update ()
	{
		RaycastHit hit;
		m_renderer.enabled = Physics.Raycast(new Ray(m_shadowSourceTransform.position, Vector3.up * -1f), out hit, PICK_DISTANCE, m_layerMask);
		if (!m_renderer.enabled)
			return;
		m_transform.position = hit.point + Vector3.up * SHADOW_GAP;
		// Mathf.Lerp clamps t: 0.2 units or less gives scale 2, 2 units gives 0.01, and 1.1 units
		// gives t = 0.5 and a scale of about 1.0.
		float t = (hit.distance - MIN_SHADOW_DISTANCE) / (MAX_SHADOW_DISTANCE - MIN_SHADOW_DISTANCE);
		m_transform.localScale = Vector3.one * Mathf.Lerp(SCALE_AT_MIN_SHADOW_DISTANCE, SCALE_AT_MAX_SHADOW_DISTANCE, t);
	}
}
