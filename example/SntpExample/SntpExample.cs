using System;
using System.Threading;
using GalsaVio.Components.SNTP;

/// <summary>
/// Usage: SntpExample HOST PORT. Queries the time server once and prints the true time and this
/// machine's clock offset, or the error.
/// </summary>
public static class SntpExample
{
	public static int Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: SntpExample HOST PORT");
			return 1;
		}
		SNTPClient client = new SNTPClient(new RemoteSNTPServer(args[0], int.Parse(args[1])));
		QueryServerCompletedEventArgs result = null;
		ManualResetEvent done = new ManualResetEvent(false);
		client.QueryServerCompleted += delegate(object sender, QueryServerCompletedEventArgs e)
		{
			result = e;
			done.Set();
		};
		client.QueryServerAsync();
		done.WaitOne();
		
		if (!result.Succeeded)
		{
			Console.WriteLine("query failed: " + result.ErrorData.ErrorText);
			return 2;
		}
		SNTPData data = result.Data;
		Console.WriteLine("server: " + data.ReferenceIdentifier + ", " + data.VersionNumber + ", " + data.LeapIndicator);
		Console.WriteLine("true time (UTC): " + (DateTime.UtcNow + data.LocalClockOffset).ToString("yyyy-MM-dd HH:mm:ss.fff"));
		Console.WriteLine("offset: " + data.LocalClockOffset.TotalMilliseconds.ToString("0.000") + " ms");
		return 0;
	}
}
