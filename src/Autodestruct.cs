using UnityEngine;

public class Autodestruct : MonoBehaviour
{
	/// <summary>
	/// Public, so each instance can set its own value in the Inspector or prefab.
	/// </summary>
	public float m_time;
	public bool m_detachChildren;

	
	private void Start()
	{
		// m_time is now the moment it dies.
		m_time += Time.time;
	}
	
	private void Update()
	{
		if (Time.time < m_time)
			return;
		if (m_detachChildren)
			transform.DetachChildren();
		Destroy(gameObject);
	}
}
