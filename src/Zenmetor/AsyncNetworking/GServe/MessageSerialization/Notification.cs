/*
 * A notification to post. It carries routing data as type strings for targeting, channel and
 * recipient, together with a channel id and recipient ids. It also has a sender id, a
 * classification, a body, an origin, a transaction id and a time to live in seconds. Every member
 * is a plain property with no checks. Numeric members stay 0 and strings and the recipient array
 * stay null until set. PostNotificationContent carries these in an array.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Notification
    {
        public string transactionId { get { return _transactionId; } set { _transactionId = value; } }
        public string notificationType { get { return _notificationType; } set { _notificationType = value; } }
        public string targetingType { get { return _targetingType; } set { _targetingType = value; } }
        public string channelType { get { return _channelType; } set { _channelType = value; } }
        public long channelId { get { return _channelId; } set { _channelId = value; } }
        public string recipientType { get { return _recipientType; } set { _recipientType = value; } }
        public long[] recipientIds { get { return _recipientIds; } set { _recipientIds = value; } }
        public string classification { get { return _classification; } set { _classification = value; } }
        public long senderId { get { return _senderId; } set { _senderId = value; } }
        public string body { get { return _body; } set { _body = value; } }
        public int ttlSeconds { get { return _ttlSeconds; } set { _ttlSeconds = value; } }
        public string origin { get { return _origin; } set { _origin = value; } }

        private string _transactionId;
        private string _notificationType;
        private string _targetingType;
        private string _channelType;
        private long _channelId;
        private string _recipientType;
        private long[] _recipientIds;
        private string _classification;
        private long _senderId;
        private string _body;
        private int _ttlSeconds;
        private string _origin;
    }
}
