/*
 * A jeep shooter: after spawning it idles, then fires bursts at the player until its health
 * reaches zero.
 */
using UnityEngine;

public class CarShooterBehaviour : MonoBehaviour, IEnemyTarget
{
	public GameObject m_car;
	public float m_health;
	private EnemyTypeDataJeep m_type;
	private float m_timeLeft;
	private int m_shotsLeft;

	public void Spawn (EnemyTypeDataJeep type)
	{
		m_type = type;
		m_health = type.m_shooterHealth;
		m_timeLeft = type.m_shooterIdleTime;
		m_shotsLeft = 0;
	}

	private void Update ()
	{
		// Shots in a burst are 1 / m_bulletsPerSecond apart, followed by the idle time; for
		// example, 3 shots at 4 per second fire at 0, 0.25 and 0.5 s.
		if (m_health <= 0f || (m_timeLeft -= Time.deltaTime) > 0f)
			return;
		if (m_shotsLeft == 0)
		{
			m_shotsLeft = m_type.m_burstShotsCount;
			Debug.Log(m_car.name + " fires");
		}
		StartCoroutine(EnemyBehaviour.HitPlayer(0f, m_type.m_shotDamage));
		m_timeLeft = --m_shotsLeft > 0 ? 1f / m_type.m_bulletsPerSecond : m_type.m_shooterIdleTime;
	}

	public void OnHit (HitParametersObject hitParams)
	{
		m_health -= hitParams.damage;
	}

	public float GetHealthPercentage ()
	{
		return 100f * m_health / m_type.m_shooterHealth;
	}
}
