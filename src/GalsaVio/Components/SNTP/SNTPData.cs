using System;

namespace GalsaVio.Components.SNTP
{
	/// <summary>
	/// An SNTP packet (RFC 4330): 48 bytes, big-endian; timestamps are seconds since 1900-01-01 UTC
	/// in 32.32 fixed point.
	/// </summary>
	public class SNTPData
	{
		internal const int PacketLength = 48;
		
		private const int ReferenceIdentifierOffset = 12;
		private const int OriginateTimestampOffset = 24;
		private const int ReceiveTimestampOffset = 32;
		private const int TransmitTimestampOffset = 40;
		
		private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		private byte[] _data;
		private DateTime _destinationDateTime;
		
		/// <summary>
		/// A server's answer and the UTC time it arrived.
		/// </summary>
		internal SNTPData(byte[] data, DateTime destinationDateTime)
		{
			_data = data;
			_destinationDateTime = destinationDateTime;
		}
		
		/// <summary>
		/// A client request (version 4, mode 3) stamped with the time it is sent.
		/// </summary>
		internal static byte[] NewRequest(DateTime transmitDateTime)
		{
			byte[] data = new byte[PacketLength];
			data[0] = ((int)VersionNumber.Version4 << 3) | 3;
			WriteTimestamp(data, TransmitTimestampOffset, transmitDateTime);
			return data;
		}
		
		public LeapIndicator LeapIndicator
		{
			get { return (LeapIndicator)(_data[0] >> 6); }
		}
		
		public VersionNumber VersionNumber
		{
			get { return (VersionNumber)((_data[0] >> 3) & 7); }
		}
		
		public ReferenceIdentifier ReferenceIdentifier
		{
			get { return (ReferenceIdentifier)ReadUInt32(ReferenceIdentifierOffset); }
		}
		
		/// <summary>
		/// When the request left the client, as the server echoes it.
		/// </summary>
		public DateTime OriginateDateTime
		{
			get { return ReadTimestamp(OriginateTimestampOffset); }
		}
		
		public DateTime ReceiveDateTime
		{
			get { return ReadTimestamp(ReceiveTimestampOffset); }
		}
		
		public DateTime TransmitDateTime
		{
			get { return ReadTimestamp(TransmitTimestampOffset); }
		}
		
		public DateTime DestinationDateTime
		{
			get { return _destinationDateTime; }
		}
		
		/// <summary>
		/// What to add to this machine's clock to get the server's: ((T2 - T1) + (T3 - T4)) / 2.
		/// </summary>
		public TimeSpan LocalClockOffset
		{
			get
			{
				return TimeSpan.FromTicks(((ReceiveDateTime - OriginateDateTime).Ticks + (TransmitDateTime - DestinationDateTime).Ticks) / 2);
			}
		}
		
		private uint ReadUInt32(int offset)
		{
			return (uint)(_data[offset] << 24 | _data[offset + 1] << 16 | _data[offset + 2] << 8 | _data[offset + 3]);
		}
		
		private DateTime ReadTimestamp(int offset)
		{
			ulong seconds = ReadUInt32(offset);
			ulong fraction = ReadUInt32(offset + 4);
			return Epoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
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
}
