using UnityEngine;

public class GameplayManager : MonoBehaviour
{
	/// <summary>
	/// The mission the menu chose; its level plays it. Left set after a win, so the menu shows its
	/// outro, and cleared after a loss.
	/// </summary>
	public static MissionData CurrentMission;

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
