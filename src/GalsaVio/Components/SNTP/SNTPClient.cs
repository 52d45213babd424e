using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GalsaVio.Components.SNTP
{
	/// <summary>
	/// Queries a time server over UDP and raises QueryServerCompleted, on a thread-pool thread, with
	/// the answer or the error (time-out, unknown host, refused). It never sets this machine's clock,
	/// so LocalDateTimeUpdated stays false.
	/// </summary>
	public class SNTPClient
	{
		/// <summary>
		/// Milliseconds to wait for the answer.
		/// </summary>
		public const int DefaultTimeout = 5000;
		
		private RemoteSNTPServer _remoteSNTPServer;
		private int _timeout = DefaultTimeout;
		
		public event EventHandler<QueryServerCompletedEventArgs> QueryServerCompleted;
		
		public SNTPClient(RemoteSNTPServer remoteSNTPServer)
		{
			_remoteSNTPServer = remoteSNTPServer;
		}
		
		public void QueryServerAsync()
		{
			ThreadPool.QueueUserWorkItem(delegate
			{
				QueryServerCompletedEventArgs args = QueryServer();
				EventHandler<QueryServerCompletedEventArgs> handler = QueryServerCompleted;
				if (handler != null)
				{
					handler(this, args);
				}
			});
		}
		
		private QueryServerCompletedEventArgs QueryServer()
		{
			QueryServerCompletedEventArgs args = new QueryServerCompletedEventArgs();
			try
			{
				// An IPv4 socket: the host name resolves to its IPv4 address.
				using (UdpClient client = new UdpClient(AddressFamily.InterNetwork))
				{
					client.Client.ReceiveTimeout = _timeout;
					client.Connect(_remoteSNTPServer.HostNameOrAddress, _remoteSNTPServer.Port);
					byte[] request = SNTPData.NewRequest(DateTime.UtcNow);
					client.Send(request, request.Length);
					IPEndPoint from = null;
					byte[] answer = client.Receive(ref from);
					DateTime destination = DateTime.UtcNow;
					if (answer.Length < SNTPData.PacketLength)
					{
						args.ErrorData = new ErrorData("Short answer: " + answer.Length + " bytes.");
						return args;
					}
					args.Data = new SNTPData(answer, destination);
					args.ErrorData = new ErrorData();
					args.Succeeded = true;
				}
			}
			catch (Exception exception)
			{
				args.ErrorData = new ErrorData(exception);
			}
			return args;
		}
	}
}
