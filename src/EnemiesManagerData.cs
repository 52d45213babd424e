/*
 * Asset with the prefabs, text ID and sound clips that all enemies share; EnemiesManager loads it
 * from Resources and exposes it as Data.
 */
using UnityEngine;

public class EnemiesManagerData : ScriptableObject
{
    public GameObject HelicopterRocketPrefab;
    public GameObject RocketPrefab;
    public GameObject GrenadePrefab;
    public GameObject ShadowPrefab;

    public GameObject RagdollPrefab;
    public string MissileLaunchTextID;
    public GameObject JeepExplosionPrefab;
    public GameObject HelicopterExplosionPrefab;
    public GameObject MuzzleFlashPrefab;

    public AudioClip VehicleSound;
    public AudioClip ShotSound;
    public AudioClip TankMoveSound;
    public AudioClip TankShotSound;
    public AudioClip TankGunMoveSound;

    // Die Sounds
    public AudioClip[] m_bulletDieSounds;
    public AudioClip[] m_headshotDieSounds;
    public AudioClip[] m_explodeDieSounds;
    public AudioClip[] m_dropSounds;
    /// <summary>
    /// One of these clips is picked at random when a wave's rest period ends.
    /// </summary>
    public AudioClip[] m_waveStartSounds;


    public AudioClip PowerupSoundOn;
    public AudioClip PowerupSoundOff;
}
