using UnityEngine;

/// <summary>
/// Plain class, not a component. Play and PlayAtPoint are static; the settings are set through an
/// instance.
/// </summary>
public class AudioManager {

    public AudioManager() { }

	static AudioManager s_instance = null;

    public void SetSound(bool val) {
    }

    public void SetMusic(bool val) {
    }

    public bool sound {
        set {}
    }

    public bool music {
        set {}
    }

    public void SetVolumeAllSound(float volume) {
    }
	
	public static void Play(AudioClip clip) {
	}
	
	public static void PlayAtPoint(AudioClip clip, Vector3 pos) {
	}
}
