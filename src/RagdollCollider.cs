/*
 * Forwards this object's collisions to a target set with SetEventTarget; collisions before that
 * are ignored.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class RagdollCollider : MonoBehaviour
{
	private IColliderEventTarget m_target;
	
	public void SetEventTarget (IColliderEventTarget target)
	{
		m_target = target;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (m_target != null)
			m_target.OnCollide(gameObject, collision);
	}
}
