using System.Net.Sockets;
using System.Threading;
using GalsaVio.Components.SNTP;

namespace Game.Tests;

using Xunit;

public class SntpTests
{
	[Fact]
	public void QueryFailsOnAnUnknownHost()
	{
		// The empty label makes the resolver reject the name itself: no DNS query leaves this machine.
		SNTPClient client = new SNTPClient(new RemoteSNTPServer("no-such-host..invalid"));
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
		Assert.Equal(SocketError.HostNotFound, ((SocketException)result.ErrorData.Exception).SocketErrorCode);
	}
}
