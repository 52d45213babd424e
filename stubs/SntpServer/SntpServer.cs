// Stand-in for a public SNTP time server (RFC 4330): answers client requests on 127.0.0.1 UDP with
// this machine's clock, as a stratum-1 server whose reference is its local clock (LOCL).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class SntpServer
{
	private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	
	private UdpClient m_socket;
	private Thread m_thread;
	private volatile bool m_running;
	private int m_answered;
	
	/// <summary>
	/// Usage: SntpServer PORT. Serves until the process is stopped.
	/// </summary>
	public static int Main(string[] args)
	{
		int port;
		if (args.Length != 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: SntpServer PORT");
			return 1;
		}
		Console.WriteLine("SNTP stand-in listening on 127.0.0.1:" + new SntpServer().Start(port));
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
	
	/// <summary>
	/// The number of requests answered so far.
	/// </summary>
	public int Answered
	{
		get { return Volatile.Read(ref m_answered); }
	}
	
	/// <summary>
	/// Listens on 127.0.0.1:port (0 picks a free port) and returns the port.
	/// </summary>
	public int Start(int port)
	{
		m_socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
		m_running = true;
		m_thread = new Thread(Serve);
		m_thread.IsBackground = true;
		m_thread.Start();
		return ((IPEndPoint)m_socket.Client.LocalEndPoint).Port;
	}
	
	public void Stop()
	{
		m_running = false;
		m_socket.Close();
		m_thread.Join();
	}
	
	private void Serve()
	{
		while (m_running)
		{
			IPEndPoint client = null;
			byte[] request;
			try
			{
				request = m_socket.Receive(ref client);
			}
			catch (SocketException)
			{
				continue;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			DateTime received = DateTime.UtcNow;
			// Only client requests (mode 3) of full length get an answer.
			if (request.Length < 48 || (request[0] & 7) != 3)
				continue;
			
			byte[] reply = new byte[48];
			reply[0] = (byte)((request[0] & 0x38) | 4);	// no leap warning, the client's version, mode 4 (server)
			reply[1] = 1;									// stratum 1
			reply[2] = request[2];							// poll interval
			reply[3] = 0xEC;								// precision 2^-20 s
			reply[12] = (byte)'L';							// reference identifier "LOCL"
			reply[13] = (byte)'O';
			reply[14] = (byte)'C';
			reply[15] = (byte)'L';
			WriteTimestamp(reply, 16, received);
			Array.Copy(request, 40, reply, 24, 8);			// originate = the client's transmit time
			WriteTimestamp(reply, 32, received);
			WriteTimestamp(reply, 40, DateTime.UtcNow);
			try
			{
				Interlocked.Increment(ref m_answered);
				m_socket.Send(reply, reply.Length, client);
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
				return;
			}
		}
	}
	
	private static void WriteTimestamp(byte[] data, int offset, DateTime dateTime)
	{
		ulong ticks = (ulong)(dateTime - Epoch).Ticks;
		ulong value = (ticks / TimeSpan.TicksPerSecond << 32) | ((ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond);
		for (int i = 7; i >= 0; i--)
		{
			data[offset + i] = (byte)value;
			value >>= 8;
		}
	}
}
