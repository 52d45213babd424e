/*
 * A ScriptableObject asset holding audio clips for player feedback and match results, assigned in
 * the editor.
 */
using UnityEngine;


public class PlayerData : ScriptableObject
{
    public AudioClip m_hitSound;
    public AudioClip m_coverEnterSound;
    public AudioClip m_coverExitSound;
    public AudioClip m_changePositionSound;
    public AudioClip m_ammoRefillSound;
    public AudioClip m_lowHealthBeep;
	public AudioClip SoundWin;
    public AudioClip SoundLose;
    public AudioClip SoundCritHit;
    public AudioClip ChangeWeaponSound;
}
