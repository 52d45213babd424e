using UnityEngine;

public class DriverBehaviour : MonoBehaviour, IEnemyTarget
{
	public GameObject m_car;

	public void OnHit (HitParametersObject hitParams)
	{
		m_car.SendMessage("OnStopCar", hitParams);
	}

	public float GetHealthPercentage ()
	{
		return 0f;
	}
}
