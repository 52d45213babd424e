using UnityEngine;

/// <summary>
/// The player's camera; the single instance is the one most recently awoken.
/// </summary>
public class WelsatraCharacterCamera : MonoBehaviour
{
	private static WelsatraCharacterCamera m_Instance;

	public static WelsatraCharacterCamera Instance
	{
		get { return m_Instance; }
	}

	public Camera Camera
	{
		get { return camera; }
	}

	private void Awake()
	{
		m_Instance = this;
	}
}
