using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Implementation of IServerMessage interface.
	/// Instances of this type are passed to response processing classes to hold data needed to update internal state
	/// and the information about the server message.
	/// </summary>
	public class ServerMessage : IServerMessage
	{
		private UserIdentity _sender;
		private IMessageData _data;
		private long _notificationId;
		
		/// <summary>
		/// Stores sender, data and notification id exactly as given, with no validation here.
		/// </summary>
		public ServerMessage(UserIdentity sender, IMessageData data, long notificationId)
		{
			this._sender = sender;
			this._data = data;
			this._notificationId = notificationId;
		}
		
		public IUserIdentity sender { get { return _sender; } }
		public IMessageData data { get { return _data; } }
		public long notificationId { get { return _notificationId; } }
	}
}
