// Stands in for the device's sign-in service (Game Center): achievement progress the game reports
// is kept here, by achievement id, and printed as a line; leaderboard calls are only printed.
using System;
using System.Collections.Generic;
using System.Globalization;

public static class GameCenter
{
	/// <summary>
	/// The last percent reported for each achievement id.
	/// </summary>
	public static readonly Dictionary<string, float> ReportedAchievements = new Dictionary<string, float>();

	public static void ReportAchievement(string id, float percent)
	{
		ReportedAchievements[id] = percent;
		Console.WriteLine("gamecenter: ReportAchievement(" + id + ", " + percent.ToString(CultureInfo.InvariantCulture) + ")");
	}

	public static void ReportScore(string leaderboardId, long score)
	{
		Console.WriteLine("gamecenter: ReportScore(" + leaderboardId + ", " + score + ")");
	}

	public static void ShowLeaderboard(string leaderboardId)
	{
		Console.WriteLine("gamecenter: ShowLeaderboard(" + leaderboardId + ")");
	}
}
