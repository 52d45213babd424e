/*
 * Describes one time server by host name or address and port. Both properties can be changed after
 * construction. The attributes describe them for property grids, and ExpandableObjectConverter
 * lets such a grid show the server as an expandable object.
 */
using System.ComponentModel;

namespace GalsaVio.Components.SNTP
{
	/// <summary>
	/// A remote time server described by host and port.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RemoteSNTPServer
	{
		/// <summary>
		/// 123 is the standard NTP/SNTP port, used when a constructor gets no port.
		/// </summary>
		public const int DefaultPort = 123;
		
		private string _HostNameOrAddress;
		private int _Port;
		
		public static readonly RemoteSNTPServer Default;
		
		public static readonly RemoteSNTPServer[] TimeServerList = null;
		
		public RemoteSNTPServer(string hostNameOrAddress, int port)
		{
			HostNameOrAddress = hostNameOrAddress;
			Port = port;
		}
		
		public RemoteSNTPServer(string hostNameOrAddress) : this(hostNameOrAddress, DefaultPort)
		{
		}
		
		/// <summary>
		/// Gives an empty host name and port 123.
		/// </summary>
		public RemoteSNTPServer() : this(string.Empty)
		{
		}
		
		[Description("The host name or address of the server.")]
		[NotifyParentProperty(true)]
		public string HostNameOrAddress
		{
			get { return _HostNameOrAddress; }
			set { _HostNameOrAddress = value; }
		}
		
		[NotifyParentProperty(true)]
		[Description("The port number that this server uses.")]
		[DefaultValue(DefaultPort)]
		public int Port
		{
			get { return _Port; }
			set { _Port = value; }
		}
	}
}
