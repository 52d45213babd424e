using UnityEngine;

public class GameplayManager : MonoBehaviour
{
	/// <summary>
	/// What an enemy's death counts as; each has its own reward in the mission.
	/// </summary>
	public enum GameEvent
	{
		EnemyKilled,
		BossKilled,
		VehicleDestroyed,
		HelicopterDestroyed,
	}
}
