/*
 * Keeps one music player alive across scene loads and crossfades between looping tracks. Awake
 * keeps the first instance and destroys later copies. Start, on the kept instance only, makes one
 * child AudioSource per clip in m_sources, each playing at volume 0. SetMusic fades one clip to a
 * volume and every other clip to 0, SetVolume fades all clips, and Enable fades clips 0 and 1.
 * Update advances each fade by frame time, and every call made before Start has built the clips
 * returns with no effect.
 */
using UnityEngine;

public class MusicController : MonoBehaviour 
{
	public AudioClip[] m_sources;

	class Clip
	{
		AudioSource m_audio;

		float m_changeTime;
		float m_timer;

		float m_sourceVolume;
		float m_targetVolume;

		bool m_changing;

		public Clip(AudioSource audio, AudioClip clip)
		{
			m_audio = audio;
			m_audio.clip = clip;
			m_audio.volume = 0.0f;
			m_audio.Play();
		}

		public void SetVolume(float volume, float changeTime)
		{
			// Asking again for the volume that a running fade heads to, or that is held, restarts
			// nothing.
			if ((m_changing ? m_targetVolume : m_audio.volume) != volume)
			{
				m_changeTime = changeTime;

				m_timer = 0.0f;
				m_sourceVolume = m_audio.volume;

				m_targetVolume = volume;

				m_changing = true;
			}
		}

		public void Update(float dt)
		{
			if (m_changing)
			{
				m_timer += dt;
				
				// Once the timer passes changeTime, the target is set exactly, so the fade lands
				// on its goal rather than on the last step of the ramp.
				if (m_timer > m_changeTime)
				{
					m_changing = false;
					m_audio.volume = m_targetVolume;
				}
				else
				{
					// The volume moves in a straight line, so a fade from 0 to 1 over 0.75 s is at
					// 0.4 after 0.3 s.
					m_audio.volume = m_sourceVolume + ((m_targetVolume - m_sourceVolume) * (m_timer / m_changeTime));
				}
			}
		}
	}

	Clip[] m_clips;

	static MusicController s_instance;
	float m_startVolume;

	// Use this for initialization
	void Awake () 
	{
		if (s_instance == null)
		{
			DontDestroyOnLoad(this);
			s_instance = this;
		}
		else
		{
			GameObject.Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_clips == null)
		{
			return;
		}

		foreach (Clip c in m_clips)
		{
			c.Update(Time.deltaTime);
		}
	}

	public void SetMusic(int clipID, float volume, float changeTime)
	{
		if (m_clips == null)
		{
			return;
		}

		for (int i = 0; i < m_clips.Length; i++)
		{
			// A clipID outside the array matches no index, so every clip fades to 0.
			m_clips[i].SetVolume((i == clipID) ? volume : 0.0f, changeTime);
		}
	}

	public void SetVolume(float volume, float changeTime)
	{
		if (m_clips == null)
		{
			return;
		}

		foreach (Clip c in m_clips)
		{
			c.SetVolume(volume, changeTime);
		}
	}

	// Use this for initialization
	void Start () 
	{
		if (s_instance == this)
		{
			m_startVolume = 1.0f;
			m_clips = new Clip[m_sources.Length];
			for (int i = 0; i < m_sources.Length; i++)
			{
				GameObject go = new GameObject("music_" + i);
				go.transform.parent = this.gameObject.transform;
				go.transform.localPosition = Vector3.zero;
				AudioSource aud = go.AddComponent<AudioSource>();
				aud.loop = true;
				aud.ignoreListenerPause = true;
				aud.playOnAwake = false;
				aud.rolloffMode = AudioRolloffMode.Linear;
				aud.maxDistance = 15.0f;
				aud.minDistance = 4.5f;
				aud.bypassEffects = true;
				aud.bypassListenerEffects = true;
				m_clips[i] = new Clip(aud, m_sources[i]);
			}
		}
	}

	/// <summary>
	/// Needs at least two clips. Enabling fades clip 0 to m_startVolume, set in Start.
	/// </summary>
	public void Enable(bool enable)
	{
		if (m_clips == null)
		{
			Debug.LogWarning("Music wasn't setup");
		}
		else
		{
			if (enable)
			{
				m_clips[0].SetVolume(m_startVolume, 0.75f);
				m_clips[1].SetVolume(0.0f, 0.75f);
			}
			else
			{
				m_clips[0].SetVolume(0.0f, 0.75f);
				m_clips[1].SetVolume(0.0f, 0.75f);
			}
		}
	}


}
