// Stands in for the OpenFeint SDK's dashboard; nothing is shown.
using System;

public static class OpenFeint
{
	public static void LaunchDashboard()
	{
		Console.WriteLine("openfeint: LaunchDashboard()");
	}
}
