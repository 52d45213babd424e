// Stand-in for the engine's legacy Animation and its clips and states, and for AudioSource and
// AudioClip. They keep their state (clip, time, speed, playing) and advance it with the frame
// loop; nothing moves on screen and no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4,
	}

	/// <summary>
	/// length is settable here, as clips come from no asset file: the host gives a clip its length.
	/// </summary>
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode = WrapMode.Default;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public bool enabled;
		public float time;
		public float speed = 1f;
		public int layer;
		public WrapMode wrapMode;

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Plays clips by name. A playing state's time advances by deltaTime times its speed; a state
	/// that does not loop stops (and rewinds) at its clip's end, ClampForever holds the end.
	/// </summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;
		private List<AnimationClip> m_clips = new List<AnimationClip>();
		private List<string> m_clipNames = new List<string>();
		[NonSerialized]
		private List<AnimationState> m_states;

		private List<AnimationState> States
		{
			get
			{
				if (m_states == null)
				{
					m_states = new List<AnimationState>();
					for (int i = 0; i < m_clips.Count; i++)
						m_states.Add(NewState(m_clips[i], m_clipNames[i]));
				}
				if (clip != null && !m_clips.Contains(clip))
				{
					m_clips.Add(clip);
					m_clipNames.Add(clip.name);
					m_states.Add(NewState(clip, clip.name));
				}
				return m_states;
			}
		}

		private AnimationState NewState(AnimationClip c, string stateName)
		{
			AnimationState s = new AnimationState();
			s.clip = c;
			s.name = stateName;
			s.wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			return s;
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in States)
					if (s.name == name)
						return s;
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States)
					if (s.enabled)
						return true;
				return false;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			States.Add(NewState(clip, newName));
			m_clips.Add(clip);
			m_clipNames.Add(newName);
		}

		/// <summary>
		/// No blending is seen: the clip plays at once.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Console.Error.WriteLine("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in States)
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer))
					s.enabled = false;
			if (!state.enabled)
				state.time = 0f;
			state.enabled = true;
			return true;
		}

		private void OnEnable()
		{
			if (playAutomatically && clip != null)
				Play(clip.name);
		}

		internal override void Tick(float deltaTime)
		{
			foreach (AnimationState s in States)
			{
				if (!s.enabled)
					continue;
				s.time += deltaTime * s.speed;
				bool loops = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever;
				if (!loops && (s.speed >= 0f ? s.time >= s.length : s.time <= 0f))
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}
	}

	/// <summary>
	/// Created with AudioClip.Create, whose samples and frequency give the length.
	/// </summary>
	public class AudioClip : Object
	{
		public int samples;
		public int frequency = 44100;

		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.m_name = name;
			c.samples = lengthSamples;
			c.frequency = frequency;
			return c;
		}
	}

	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1,
	}

	/// <summary>
	/// Plays its clip silently: time advances by deltaTime times pitch; at the clip's end it loops
	/// or stops. With playOnAwake it starts when first enabled.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public bool ignoreListenerPause;
		public bool bypassEffects;
		public bool bypassListenerEffects;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		public float time;
		private bool m_playing;
		private bool m_played;

		public bool isPlaying { get { return m_playing; } }

		public void Play()
		{
			m_playing = clip != null;
			time = 0f;
		}

		public void Stop()
		{
			m_playing = false;
			time = 0f;
		}

		public void Pause()
		{
			m_playing = false;
		}

		private void OnEnable()
		{
			if (playOnAwake && !m_played)
			{
				m_played = true;
				if (clip != null)
					Play();
			}
		}

		internal override void Tick(float deltaTime)
		{
			if (!m_playing)
				return;
			if (clip == null)
			{
				m_playing = false;
				return;
			}
			time += deltaTime * pitch;
			if (time >= clip.length)
			{
				if (loop && clip.length > 0f)
					time %= clip.length;
				else
					Stop();
			}
		}
	}
}
