// Stands in for the Tapjoy SDK: the offer wall (not shown) and the player's points, which the
// setting TAPJOY_POINTS gives (none without it), less those spent in this run.
using System;

public static class Tapjoy
{
	private static int s_spent;

	public static void ShowOffers()
	{
		Console.WriteLine("tapjoy: ShowOffers()");
	}

	public static void GetTapPoints(Action<int> done)
	{
		int points;
		int.TryParse(Environment.GetEnvironmentVariable("TAPJOY_POINTS"), out points);
		points -= s_spent;
		Console.WriteLine("tapjoy: GetTapPoints() " + points);
		done(points);
	}

	public static void SpendTapPoints(int points)
	{
		s_spent += points;
		Console.WriteLine("tapjoy: SpendTapPoints(" + points + ")");
	}
}
