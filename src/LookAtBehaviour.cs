using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {
	
	// target
	public Transform m_lookAtTarget;
	
	// vars - to calculate needed rotation
	public bool m_oneAxisRotation = true;

	private Transform m_transform;
	
	private void Awake() {
		m_transform = transform;
	}
	
	private void Update() {
		// update rotation
		Vector3 targetPosition;
		// calculate pos - to rotate only by one axis - Y 
		if (m_oneAxisRotation)
			targetPosition = new Vector3(m_lookAtTarget.position.x, transform.position.y, m_lookAtTarget.position.z);
		else
			targetPosition = m_lookAtTarget.position;
		
		// With one-axis rotation the target takes this object's own height, so rotation stays around
		// Y. m_lookAtTarget must be set.
		m_transform.LookAt(targetPosition);
	}
	
}
