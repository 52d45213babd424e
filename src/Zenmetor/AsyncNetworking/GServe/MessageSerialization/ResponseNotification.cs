/*
 * One notification as a response returns it, with its numeric id, origin and body. The id has the
 * long type that AckNotificationsContent lists in its ids.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	public class ResponseNotification
	{
        public long notificationId { get { return _notificationId; } set { _notificationId = value; } }
        public string origin { get { return _origin; } set { _origin = value; } }
        public string body { get { return _body; } set { _body = value; } }

		private long _notificationId;
		private string _origin;
		private string _body;
	}
}
