// Stands in for the PlayHaven SDK's content request: the placement's content unit is asked for,
// and nothing is shown.
using System;

namespace PlayHaven
{
	public static class PlayHavenManager
	{
		public static void ContentRequest(string placement)
		{
			Console.WriteLine("playhaven: ContentRequest(" + placement + ")");
		}
	}
}
