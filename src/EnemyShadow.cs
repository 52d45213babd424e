using UnityEngine;

public class EnemyShadow : MonoBehaviour
{
	/// <summary>
	/// Distance values are in world units.
	/// </summary>
	private const float PICK_DISTANCE = 2.0f;
	private const float SHADOW_GAP = 0.15f;
	private const float MAX_SHADOW_DISTANCE = 2;
	/// <summary>
	/// The shadow is scaled by 0.01 at the maximum distance of 2 units and by 2.0 at the minimum
	/// distance of 0.2 units.
	/// </summary>
	private const float SCALE_AT_MAX_SHADOW_DISTANCE = 0.01f;
	private const float MIN_SHADOW_DISTANCE = 0.2f;
	private const float SCALE_AT_MIN_SHADOW_DISTANCE = 2.0f;
	
	private Transform m_transform;
	private Renderer m_renderer;
	private Transform m_shadowSourceTransform;
	private int m_layerMask;

	public void SetShadowSource (Transform t)
	{
	}

	private void Start ()
	{
	}

	private void Update ()
	{
	}
}
