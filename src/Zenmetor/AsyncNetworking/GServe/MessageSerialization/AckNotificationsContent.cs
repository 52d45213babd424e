/*
 * Message content that lists notification ids together with the numeric id of one recipient.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class AckNotificationsContent
    {
        public long[] notificationIds { get { return _notificationIds; } set { _notificationIds = value; } }
        public long recipientId { get { return _recipientId; } set { _recipientId = value; } }

        private long[] _notificationIds;
        private long _recipientId;
    }
}
