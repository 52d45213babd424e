/*
 * Runs a scripted airstrike. StartStrike uses the instance set in Awake, collects every
 * FakeStrikePoint, shows the plane and waits the initial delay. Then come m_wavesCount waves: each
 * picks m_explosionsCount random points and schedules their explosions at steady intervals. Each
 * explosion deals radius damage to nearby enemies. Waves are separated by m_timeBetweenWaves.
 * After the last wave, Ending damages every enemy, waits once more, and Inactive hides the plane
 * and sends OnAirstrikeEnded to the receiver.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FakeStrike : MonoBehaviour
{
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
	/// The last FakeStrike to run Awake.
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

	public static void StartStrike (MonoBehaviour eventReceiver)
	{
		s_instance.Strike(eventReceiver);
	}

	private void Awake ()
	{
		s_instance = this;
		// The low-end explosion prefab is used when QualitySetter's device check is true.
		m_curExplosionPrefab = QualitySetter.IsIPad2Device() ? m_lowendExplosionPrefab : m_explosionPrefab;
	}
	
	private void Strike (MonoBehaviour eventReceiver)
	{
		m_eventReceiver = eventReceiver;
		m_wavesToSpawn = m_wavesCount;
		m_points = new List<FakeStrikePoint>((FakeStrikePoint[])FindObjectsOfType(typeof(FakeStrikePoint)));
		m_airplane = ((AirstrikePoints)FindObjectOfType(typeof(AirstrikePoints))).airstrikePlaneObject;
		m_airplane.SetActive(true);
		PlayAircraftSound();
		// Set directly so the first pause uses the initial delay instead of the wave gap that
		// DoPause would set.
		m_state = State.Pause;
		m_timer = m_initialDelay;
	}

	private void SetState (State state)
	{
		m_state = state;
		if (state == State.Inactive)
			DoInactive();
		else if (state == State.Strike)
			DoStrike();
		else if (state == State.Pause)
			DoPause();
		else
		{
			// Ending: damage every enemy at once, then wait one more wave gap before Inactive.
			ReduceEnemiesHealth(m_massiveDamageAmount);
			m_timer = m_timeBetweenWaves;
		}
	}
	
	private void DoInactive ()
	{
		m_airplane.SetActive(false);
		Debug.Log("Airstrike ended");
		m_eventReceiver.gameObject.SendMessage("OnAirstrikeEnded");
	}
	
	private void DoStrike ()
	{
		// Pre-decrement: with 3 waves the log reads 1, 2, 3.
		Debug.Log("Airstrike: wave " + (m_wavesCount - --m_wavesToSpawn));
		CollectWavePoints(m_explosionsCount);
		InitWavePoints(m_explosionsDelay, m_explosionsPeriod);
		ResetExplosionSound();
	}
	
	private void DoPause ()
	{
		m_timer = m_timeBetweenWaves;
	}
	
	private void CollectWavePoints (int pointsCount)
	{
		foreach (FakeStrikePoint point in m_points)
			point.ShuffleNumber = Random.Range(0, int.MaxValue);
		// Sorting by fresh random keys shuffles the points; Take returns fewer when there are not
		// enough points.
		m_wavePoints = m_points.OrderBy(p => p.ShuffleNumber).Take(pointsCount).ToList();
	}
	
	private void InitWavePoints (float explosionsDelay, float explosionsPeriod)
	{
		// Explosion i is due at delay + i × period, so a delay of 0.5 and a period of 0.2 give
		// +0.5, +0.7 and +0.9 s.
		for (int i = 0; i < m_wavePoints.Count; i++)
			m_wavePoints[i].SetExplosionTime(Time.time + explosionsDelay + i * explosionsPeriod);
	}
	
	private void UpdateStrike ()
	{
		// Iterates a copy so exploded points can be removed.
		foreach (FakeStrikePoint point in m_wavePoints.ToArray())
			if (point.ExplosionTime <= Time.time)
			{
				CreateExplosion(point.transform.position);
				m_wavePoints.Remove(point);
			}
		// A wave ends once every point has exploded, or at once if it has none.
		if (m_wavePoints.Count == 0)
			SetState(m_wavesToSpawn > 0 ? State.Pause : State.Ending);
	}
	
	private void CreateExplosion (Vector3 position)
	{
		Instantiate(m_curExplosionPrefab).transform.position = position;
		PlayExplosionSound();
		Hit(position, m_explosionRadius, m_explosionDamage);
	}

	private void ReduceEnemiesHealth (float amount)
	{
		// An infinite radius reaches every target.
		Hit(Vector3.zero, Mathf.Infinity, amount);
	}

	private void Hit (Vector3 center, float radius, float damage)
	{
		// Scans every MonoBehaviour implementing IEnemyTarget, and every hit counts as a grenade.
		foreach (IEnemyTarget enemy in FindObjectsOfType(typeof(MonoBehaviour)).OfType<IEnemyTarget>())
			if (Vector3.Distance(((Component)enemy).transform.position, center) <= radius)
				enemy.OnHit(new HitParametersObject { damage = damage, weaponType = WeaponParameters.WeaponType.Grenade });
	}

	private void Update ()
	{
		// Pause and Ending run on the timer: Pause leads to Strike, Ending to Inactive.
		if (m_state == State.Strike)
			UpdateStrike();
		else if (m_state != State.Inactive && (m_timer -= Time.deltaTime) <= 0f)
			SetState(m_state == State.Pause ? State.Strike : State.Inactive);
	}

	private void PlayAircraftSound()
	{
		AudioSource source = m_airplane.GetComponent<AudioSource>();
		source.clip = m_aircraftSound;
		source.Play();
	}
	
	private void ResetExplosionSound()
	{
		m_explosionSoundPlayed = false;
	}
	
	private void PlayExplosionSound()
	{
		// Only one explosion sound per wave.
		if (m_explosionSoundPlayed)
			return;
		m_explosionSoundPlayed = true;
		audio.clip = m_explosionSound;
		audio.Play();
	}
}
