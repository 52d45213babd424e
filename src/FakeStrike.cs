using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FakeStrike : MonoBehaviour
{
	/// <summary>
	/// Values are numbered in declaration order, so Inactive is 0.
	/// </summary>
	private enum State
	{
		Inactive,
		Strike,
		Pause,
		Ending
	}
	
	public float m_initialDelay;
	
	public int m_wavesCount;
	public float m_timeBetweenWaves;
	
	public int m_explosionsCount;
	public Explosion m_explosionPrefab;
	public Explosion m_lowendExplosionPrefab;

	private Explosion m_curExplosionPrefab;
	
	private List<Explosion> m_prefetchedExplosions;
	
	public float m_explosionDamage;
	public float m_explosionRadius;
	
	public float m_explosionsDelay;
	public float m_explosionsPeriod;

	public float m_massiveDamageAmount;

	/// <summary>
	/// Single static instance shared by every call to StartStrike.
	/// </summary>
	private static FakeStrike s_instance;

	private List<FakeStrikePoint> m_points;
	
	private int m_wavesToSpawn;
	private List<FakeStrikePoint> m_wavePoints;
	
	private GameObject m_airplane;
	
	private float m_timer;
	
	private MonoBehaviour m_eventReceiver;
	
	private int m_prefetchCount;
	
	private State m_state;
	
	public AudioClip m_aircraftSound;
	public AudioClip m_explosionSound;
	bool m_explosionSoundPlayed;

	/// <summary>
	/// Static entry point; the given receiver is the object the strike reports back to.
	/// </summary>
	public static void StartStrike (MonoBehaviour eventReceiver)
	{
	}

	private void Awake ()
	{
	}
	
	private void Strike (MonoBehaviour eventReceiver)
	{
	}

	private void SetState (State state)
	{
	}
	
	private void DoInactive ()
	{
	}
	
	private void DoStrike ()
	{
	}
	
	private void DoPause ()
	{
	}
	
	private void CollectWavePoints (int pointsCount)
	{
	}
	
	private void InitWavePoints (float explosionsDelay, float explosionsPeriod)
	{
	}
	
	private void UpdateStrike ()
	{
	}
	
	private void CreateExplosion (Vector3 position)
	{
	}

	private void ReduceEnemiesHealth (float amount)
	{
	}

	private void Update ()
	{
	}

	private void PlayAircraftSound()
	{
	}
	
	private void ResetExplosionSound()
	{
	}
	
	private void PlayExplosionSound()
	{
	}
}
