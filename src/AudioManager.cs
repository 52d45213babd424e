/*
 * A lazily created singleton that holds the sound on/off flag and the one-shot volume. SetSound
 * and SetMusic also store the choice in SaveManager. Music switching goes to whatever
 * MusicController is in the scene, and the sound flag gates PlayAtPoint.
 */
using UnityEngine;

public class AudioManager {

    public AudioManager() { }

	/// <summary>
	/// Created on the first access to instance and never reset.
	/// </summary>
	static AudioManager s_instance = null;
	bool m_sound = true;
	float m_volume = 1f;

	public static AudioManager instance {
		get {
			if (s_instance == null)
				s_instance = new AudioManager();
			return s_instance;
		}
	}

    public void SetSound(bool val) {
        sound = val;
        SaveManager.Instance.settingsSound = val;
    }

    public void SetMusic(bool val) {
        music = val;
        SaveManager.Instance.settingsMusic = val;
    }

    public bool sound {
        set { m_sound = value; }
    }

    public bool music {
        set {
            // The scene is searched on every set; without a MusicController the value is dropped,
            // not stored.
            MusicController music = Object.FindObjectOfType(typeof(MusicController)) as MusicController;
            if (music != null)
                music.Enable(value);
        }
    }

    public void SetVolumeAllSound(float volume) {
        m_volume = volume;
    }
	
	public static void Play(AudioClip clip) {
		PlayAtPoint(clip, Vector3.zero);
	}
	
	/// <summary>
	/// A one-shot source that removes itself when the clip ends; nothing plays with sound off.
	/// </summary>
	public static void PlayAtPoint(AudioClip clip, Vector3 pos) {
		if (clip == null || !instance.m_sound)
			return;
		GameObject go = new GameObject("One shot audio");
		go.transform.position = pos;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = instance.m_volume;
		source.Play();
		// The temporary object is removed after clip.length seconds, the clip's duration at normal
		// pitch.
		Object.Destroy(go, clip.length);
	}
}
