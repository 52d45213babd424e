/*
 * Plays the AudioSource of the scene object named BeepMusic, found in Start, from its beginning,
 * and stops it on request.
 */
using UnityEngine;

public class LowHealthBeep : MonoBehaviour {
	AudioSource m_audio;

	// Use this for initialization
	void Start () {
		m_audio = GameObject.Find("BeepMusic").GetComponent<AudioSource>();
	}

	public void StartBeep()
	{
		m_audio.time = 0.0f;
		m_audio.Play();
	}

	public void StopBeep()
	{
		m_audio.Stop();
	}
}
