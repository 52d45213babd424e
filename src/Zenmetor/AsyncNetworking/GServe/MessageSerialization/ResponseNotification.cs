namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	/// <summary>
	/// A notification received from the server, identified by its ID.
	/// </summary>
	public class ResponseNotification
	{
        public long notificationId { set { _notificationId = value; } }
        public string origin { set { _origin = value; } }
        public string body { set { _body = value; } }

		private long _notificationId;
		private string _origin;
		private string _body;
	}
}
