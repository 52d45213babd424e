using UnityEngine;

public class ActionTimer : MonoBehaviour
{
	public float m_time;
	public GameObject m_object;
	public string m_method;

	
	/// <summary>
	/// Start runs once, before the first Update, and only once the component is enabled.
	/// </summary>
	private void Start()
	{
	}

	private void onTimer()
	{
	}

	
	private void Update()
	{
	}
}
