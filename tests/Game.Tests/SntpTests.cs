using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalsaVio.Components.SNTP;

namespace Game.Tests;

using Xunit;

public class SntpTests
{
	[Fact]
	public void RequestTrueLocalTimeAsksTheServerNamedBySetting()
	{
		SntpServer server = new SntpServer();
		int port = server.Start(0);
		System.Environment.SetEnvironmentVariable(SNTP_Test_Script.SERVER_SETTING, "127.0.0.1:" + port);
		try
		{
			DateTime trueTime = DateTime.MinValue;
			ManualResetEvent done = new ManualResetEvent(false);
			SNTP_Test_Script.RequestTrueLocalTime(delegate(DateTime time)
			{
				trueTime = time;
				done.Set();
			});
			Assert.True(done.WaitOne(10000));
			Assert.Equal(1, server.Answered);
			// The stand-in answers with this machine's clock, so the true time is now.
			Assert.InRange((DateTime.UtcNow - trueTime).TotalSeconds, -1.0, 1.0);
		}
		finally
		{
			System.Environment.SetEnvironmentVariable(SNTP_Test_Script.SERVER_SETTING, null);
			server.Stop();
		}
	}
	
	[Fact]
	public void QueryTimesOutWhenTheServerDoesNotAnswer()
	{
		using (UdpClient silent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
		{
			int port = ((IPEndPoint)silent.Client.LocalEndPoint).Port;
			QueryServerCompletedEventArgs result = Query(new RemoteSNTPServer("127.0.0.1", port));
			Assert.Equal(SocketError.TimedOut, ((SocketException)result.ErrorData.Exception).SocketErrorCode);
		}
	}
	
	[Fact]
	public void QueryFailsOnAnUnknownHost()
	{
		// The empty label makes the resolver reject the name itself: no DNS query leaves this machine.
		QueryServerCompletedEventArgs result = Query(new RemoteSNTPServer("no-such-host..invalid"));
		Assert.Equal(SocketError.HostNotFound, ((SocketException)result.ErrorData.Exception).SocketErrorCode);
	}
	
	private static QueryServerCompletedEventArgs Query(RemoteSNTPServer server)
	{
		SNTPClient client = new SNTPClient(server);
		client.Timeout = 300;
		QueryServerCompletedEventArgs result = null;
		ManualResetEvent done = new ManualResetEvent(false);
		client.QueryServerCompleted += delegate(object sender, QueryServerCompletedEventArgs e)
		{
			result = e;
			done.Set();
		};
		client.QueryServerAsync();
		Assert.True(done.WaitOne(10000));
		Assert.False(result.Succeeded);
		Assert.True(result.ErrorData.Error);
		Assert.Null(result.Data);
		return result;
	}
}
