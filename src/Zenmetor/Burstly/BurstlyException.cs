/*
 * An exception type for the Burstly code, with the usual exception constructors, including the
 * protected one that serialization of a [Serializable] exception uses.
 */
using System;
using System.Runtime.Serialization;

namespace Zenmetor.Burstly
{
	[Serializable()]
	public class BurstlyException : System.Exception
	{
		public BurstlyException() : base() {}
		public BurstlyException(string message) : base(message) {}
		public BurstlyException(string message, System.Exception innerException) : base(message, innerException) {}
		protected BurstlyException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

}
