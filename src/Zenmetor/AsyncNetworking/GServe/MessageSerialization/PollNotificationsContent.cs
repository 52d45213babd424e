namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Selects which channel and recipient to poll notifications for.
    /// </summary>
    public class PollNotificationsContent
    {
        public string channelType { set { _channelType = value; } }
        public long channelId { set { _channelId = value; } }
        public string recipientType { set { _recipientType = value; } }
        public long recipientId { set { _recipientId = value; } }

        private string _channelType;
        private long _channelId;
        private string _recipientType;
        private long _recipientId;
    }
}
