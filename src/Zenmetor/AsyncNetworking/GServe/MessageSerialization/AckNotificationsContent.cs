namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Acknowledges the listed notification IDs for one recipient.
    /// </summary>
    public class AckNotificationsContent
    {
        public long[] notificationIds { set { _notificationIds = value; } }
        public long recipientId { set { _recipientId = value; } }

        private long[] _notificationIds;
        private long _recipientId;
    }
}
