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
		TexturesPreloader.PreloadTextures();
		Const.InitDlcIfNeeded();
		PlayIntroMovie();
	}

	void Update ()
	{
		if (!m_gameStarted)
			UpdateIntroMovie();
	}

	private void StartGame ()
	{
		m_gameStarted = true;
		Debug.Log("Intro: loading the menu");
		Application.LoadLevel("Menu");
	}

	private void PlayIntroMovie ()
	{
		Debug.Log("Intro: playing the intro movie");
		Handheld.PlayFullScreenMovie("intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		m_moviePlayed = true;
	}

	/// <summary>
	/// The movie player holds the game while it plays; once it has returned, a few frames pass
	/// before the menu loads.
	/// </summary>
	private void UpdateIntroMovie ()
	{
		if (!m_moviePlayed)
			return;
		m_tickCount++;
		if (m_tickCount > TICK_DELAY)
			StartGame();
	}
}
