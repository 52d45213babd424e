/*
 * Plays a random clip from m_sounds on the attached AudioSource at a fixed 0.3 volume, with a
 * random wait between the minimum and maximum times before each clip.
 */
using System;
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class AmbientRandom : MonoBehaviour
{
    public float m_minTimeBetweenSounds = 5;
    public float m_maxTimeBetweenSounds = 15;

    public AudioClip[] m_sounds;

    private AudioSource m_audio;

    private float m_timeLeftToNextSound;

    private void Start()
    {
        m_audio = audio;
        m_audio.volume = 0.3f;

        if (m_sounds.Length > 0)
        {
            // The float overload of Random.Range includes both bounds, so with the defaults the
            // first sound comes 5 to 15 seconds after Start.
            m_timeLeftToNextSound = UnityEngine.Random.Range(m_minTimeBetweenSounds, m_maxTimeBetweenSounds);
        }
    }

    private void Update()
    {
        m_timeLeftToNextSound -= Time.deltaTime;

        // The length check keeps an empty array from being indexed, and the timer just keeps
        // falling below zero.
        if (m_timeLeftToNextSound < 0 && m_sounds.Length > 0)
        {
            PlayRandomClip();
            m_timeLeftToNextSound = UnityEngine.Random.Range(m_minTimeBetweenSounds, m_maxTimeBetweenSounds);
        }
    }

    private void PlayRandomClip()
    {
        // The int overload excludes its maximum, so the index stays within 0 to Length-1.
        m_audio.clip = m_sounds[UnityEngine.Random.Range(0, m_sounds.Length)];
        m_audio.Play();
    }
}
