/*
 * Drives a camera rig: the camera is a child placed along a shift direction from this pivot, and
 * its field of view eases toward a target. SetFOV and AddFOV set the target FOV and start a timed
 * change. Update interpolates the FOV over that time and steps the shift distance linearly toward
 * its target. LateUpdate then places the camera, pulling it in when a raycast against the Default
 * layer hits something. SetShift changes the direction at once, but the new distance is only
 * approached during the next timed change.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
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
	private int m_cameraCollisionLayerMask;
	private bool m_cameraLookChanging;
	private float m_lookParam;
	private Vector3 m_shiftDirection;

	private void SetEnabled(bool enabledValue)
	{
		enabled = enabledValue;
	}

	private void Awake()
	{
		Instance = this;
		m_transform = transform;
		m_cameraTransform = GetComponentInChildren(typeof(Camera)).transform;
		m_defaultChangeTime = 0.5f;
		m_cameraCollisionLayerMask = 1 << LayerMask.NameToLayer("Default");
	}
	
	
	private void Start()
	{
		m_sourceFOV = m_targetFOV = m_cameraTransform.camera.fieldOfView;
		m_cameraShiftDistance = m_targetShiftDistance = m_cameraTransform.localPosition.magnitude;
		m_shiftDirection = m_cameraTransform.localPosition.normalized;
	}
	
	public void SetFOV(float newFOV)
	{
		SetFOV(newFOV, m_defaultChangeTime);
	}
	public void AddFOV(float FOV)
	{
		SetFOV(m_targetFOV + FOV);
	}

	public void AddFOV(float FOV, float changeTime)
	{
		SetFOV(m_targetFOV + FOV, changeTime);
	}

	public void SetShift(Vector3 shift)
	{
		m_shiftDirection = shift.normalized;
		m_targetShiftDistance = shift.magnitude;
	}
	
	public void SetFOV(float newFOV, float changeTime)
	{
		m_targetFOV = newFOV;
		StarCameraFOVShiftChange(changeTime);
	}

	public void LookAt(Vector3 pos)
	{
		m_transform.LookAt(pos);
	}
	
	public void StarCameraFOVShiftChange(float changeTime)
	{
		m_sourceFOV = m_cameraTransform.camera.fieldOfView;
		// The change time is clamped to at least one frame, which keeps m_timeDivider finite for a
		// zero request; at 60 fps, 0 becomes about 0.0167 s.
		m_changeTime = m_timeLeft = Mathf.Max(changeTime, Time.deltaTime);
		m_timeDivider = 1f / m_changeTime;
		m_shiftDistanceDelta = (m_targetShiftDistance - m_cameraShiftDistance) * m_timeDivider;
	}
	
	private void Update()
	{
		if (m_timeLeft <= 0f)
			return;
		m_timeLeft -= Time.deltaTime;
		// The lerp factor climbs from 0 toward 1 as m_timeLeft runs out, and Mathf.Lerp clamps it
		// once m_timeLeft goes negative.
		m_cameraTransform.camera.fieldOfView = Mathf.Lerp(m_sourceFOV, m_targetFOV, 1f - m_timeLeft * m_timeDivider);
		m_cameraShiftDistance = m_timeLeft > 0f ? m_cameraShiftDistance + m_shiftDistanceDelta * Time.deltaTime : m_targetShiftDistance;
	}

	private void LateUpdate()
	{
		float distance = m_cameraShiftDistance;
		RaycastHit hit;
		// The ray runs from the pivot along the rotated shift direction. A hit nearer than the
		// shift distance puts the camera at the hit point instead.
		if (Physics.Raycast(new Ray(m_transform.position, m_transform.rotation * m_shiftDirection), out hit, distance, m_cameraCollisionLayerMask))
			distance = hit.distance;
		m_cameraTransform.localPosition = m_shiftDirection * distance;
	}
}
