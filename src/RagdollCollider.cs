using UnityEngine;
using System.Runtime.CompilerServices;

public class RagdollCollider : MonoBehaviour
{
	private IColliderEventTarget m_target;
	
	public void SetEventTarget (IColliderEventTarget target)
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
	}
}
