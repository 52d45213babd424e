using UnityEngine;

/// <summary>
/// An empty behaviour; it does nothing at runtime.
/// </summary>
public class TestHUDScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
