using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public class GameStatistics : MonoBehaviour
{
	public static void addValue (string id)
	{
		addValue (id, 1);
	}

	/// <summary>
	/// The statistics are kept in the save.
	/// </summary>
	public static void addValue (string id, int val)
	{
		GameStatisticsCollection stats = SaveManager.Instance.gameStatistics;
		stats.setStatisticValue (id, stats.getStatisticValue (id) + val);
	}
	
	/// <summary>
	/// Counts the kill and the kill with that weapon type: "kills" and, e.g., "kills_sniperrifle".
	/// </summary>
	public static void addKillByWeapon (WeaponParameters.WeaponType weaponType)
	{
		addValue ("kills");
		addValue ("kills_" + weaponType.ToString ().ToLowerInvariant ());
	}
	
	/// <summary>
	/// Reports each started achievement's progress, in percent of its value, to the sign-in service.
	/// </summary>
	public static void reportAcievements ()
	{
		GameStatisticsCollection stats = SaveManager.Instance.gameStatistics;
		foreach (AchievementItem achievement in Config.Instance.Achievements.Items)
		{
			int count = stats.getStatisticValue (achievement.Stat);
			if (count <= 0 || achievement.Value <= 0)
				continue;
			GameCenter.ReportAchievement (achievement.Id, Math.Min (100f, 100f * count / achievement.Value));
		}
	}
}
