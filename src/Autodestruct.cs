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
	}
	
	private void Update()
	{
	}
}
