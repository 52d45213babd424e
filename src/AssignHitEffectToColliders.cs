/*
 * A component that only carries a hit-effect prefab reference, set in the Inspector.
 */
using UnityEngine;

public class AssignHitEffectToColliders : MonoBehaviour
{
	public GameObject m_hitEffectPrefab;
	
	private void Awake ()
	{
	}
}
