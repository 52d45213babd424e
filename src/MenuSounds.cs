/*
 * A singleton that holds menu clips and survives scene loads. Only the first instance to wake is
 * kept, and any later instance removes its own component. Play looks up a public clip field by
 * name through reflection and hands the clip to AudioManager. Voiceovers use one AudioSource added
 * on demand to the singleton, and a voiceover still playing is paused before the next one starts.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A class to store and play sounds found in the main menu.
/// </summary>
public class MenuSounds : MonoBehaviour
{
    public AudioClip MissionChosen;
    public AudioClip ButtonPress;
    public AudioClip WindowOpen;
    public AudioClip WindowClose;
    public AudioClip WeaponBuy;
    public AudioClip StoreButtonPress;
    public AudioClip PurchaseComplete;
    public AudioClip ArmorBuy;
    public AudioClip EquipWeapon;
    public AudioClip MapTick;
    public AudioClip AchievementReceived;
    public AudioClip LevelUp;

    public AudioClip[] IntroVoiceovers;

    private readonly Hashtable m_sounds = new Hashtable();

    private static MenuSounds s_instance;
    private static AudioSource m_VO_AudioSource = null;

    private void Awake()
    {
        if (s_instance != this)
        {
            if (s_instance != null)
            {
                // Only this component is removed; the duplicate's GameObject stays.
                Destroy(this);
            }
            else
            {
                DontDestroyOnLoad(transform.gameObject);
                s_instance = this;
            }
        }
    }

    /// <summary>
    /// sound names one of the clip fields above.
    /// </summary>
    public static void Play(string sound)
    {
        // The name must match a public field exactly, because GetField returns null for an unknown
        // name; an unassigned clip field gives null, which AudioManager ignores.
        if (s_instance != null)
            AudioManager.Play(typeof(MenuSounds).GetField(sound).GetValue(s_instance) as AudioClip);
    }

    /// <summary>
    /// sound names one of IntroVoiceovers; nothing plays with sound off.
    /// </summary>
    public static void PlayVoiceover(string sound)
    {
        if (s_instance == null)
            return;
        // The static source is added once to the singleton's object and reused for every
        // voiceover.
        if (m_VO_AudioSource == null)
            m_VO_AudioSource = s_instance.gameObject.AddComponent<AudioSource>();
    	if (m_VO_AudioSource != null)
        {
    		if(m_VO_AudioSource.isPlaying)
    			m_VO_AudioSource.Pause();
    	}
    	
        // Matched by clip asset name; with no match, or with sound off, the previous voiceover
        // stays paused and nothing new plays.
        AudioClip clip = System.Array.Find(s_instance.IntroVoiceovers, c => c.name == sound);
        if (clip != null && SaveManager.Instance.settingsSound)
        {
            m_VO_AudioSource.clip = clip;
            m_VO_AudioSource.Play();
        }
    } 

    public static void StopVoiceover()
    {
    	if (m_VO_AudioSource != null)
        {
    		if(m_VO_AudioSource.isPlaying)
    			m_VO_AudioSource.Stop();
    	}
    }
}
