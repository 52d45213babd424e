/*
 * A jeep driver: the hit that first takes its health to zero stops the car, and later hits do
 * nothing.
 */
using UnityEngine;

public class DriverBehaviour : MonoBehaviour, IEnemyTarget
{
	public GameObject m_car;
	private EnemyTypeDataJeep m_type;
	private float m_health;

	public void Spawn (EnemyTypeDataJeep type)
	{
		m_type = type;
		m_health = type.m_driverHealth;
	}

	public void OnHit (HitParametersObject hitParams)
	{
		if (m_health > 0f && (m_health -= hitParams.damage) <= 0f)
			m_car.SendMessage("OnStopCar", hitParams);
	}

	public float GetHealthPercentage ()
	{
		return 100f * m_health / m_type.m_driverHealth;
	}
}
