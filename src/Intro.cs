using UnityEngine;
using System.Runtime.CompilerServices;

public class Intro : MonoBehaviour
{
	private bool m_moviePlayed;
	private bool m_gameStarted;
	
	/// <summary>
	/// Static, so the count is shared by all Intro instances and kept across scene loads.
	/// </summary>
	private static int m_tickCount = 0;
	private static int TICK_DELAY;

	void Start ()
	{
	}

	void Update ()
	{

	}

	private void StartGame ()
	{
	}

	private void PlayIntroMovie ()
	{
	}

	private void UpdateIntroMovie ()
	{
	}
}
