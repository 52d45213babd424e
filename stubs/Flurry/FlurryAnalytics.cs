// Stands in for the Flurry analytics SDK: an event is printed, not sent.
using System;

public static class FlurryAnalytics
{
	public static void logEvent(string eventName, string info)
	{
		Console.WriteLine("flurry: logEvent(" + eventName + ", " + info + ")");
	}
}
