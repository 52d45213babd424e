// Stands in for the device's sign-in service (Game Center): each call prints one line.
using System;
using System.Globalization;

public static class GameCenter
{
	public static void ReportAchievement(string id, float percent)
	{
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
