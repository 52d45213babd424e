using UnityEngine;

public class CameraController : MonoBehaviour
{
	/// <summary>
	/// Public static, so any script can read or replace it; Awake runs before any Start.
	/// </summary>
	public static CameraController Instance;

	private Transform m_transform;
	private Transform m_cameraTransform;
	private float m_defaultChangeTime;
	private float m_sourceFOV;
	private float m_targetFOV;
	private float m_changeTime;
	private float m_timeLeft;
	private float m_timeDivider;
	private float m_cameraShiftDistance;
	private float m_targetShiftDistance;
	private float m_shiftDistanceDelta;
	/// <summary>
	/// Holds one bit per layer: layer 8 alone gives 1 &lt;&lt; 8 = 256.
	/// </summary>
	private int m_cameraCollisionLayerMask;
	private bool m_cameraLookChanging;
	private float m_lookParam;

	private void SetEnabled(bool enabledValue)
	{
	}

	private void Awake()
	{
	}
	
	
	private void Start()
	{
	}
	
	public void SetFOV(float newFOV)
	{
	}
	public void AddFOV(float FOV)
	{
	}

	public void AddFOV(float FOV, float changeTime)
	{
	}

	public void SetShift(Vector3 shift)
	{
	}
	
	public void SetFOV(float newFOV, float changeTime)
	{
	}

	public void LookAt(Vector3 pos)
	{
	}
	
	public void StarCameraFOVShiftChange(float changeTime)
	{
	}
	
	private void Update()
	{
	}

	/// <summary>
	/// LateUpdate runs after every Update of the frame, so it sees this frame's movement.
	/// </summary>
	private void LateUpdate()
	{
	}
}
