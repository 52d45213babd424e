/*
 * Content of a poll for the notifications of one channel and one recipient, each given as a type
 * string and a numeric id. Both ids are 0 until set.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class PollNotificationsContent
    {
        public string channelType { get { return _channelType; } set { _channelType = value; } }
        public long channelId { get { return _channelId; } set { _channelId = value; } }
        public string recipientType { get { return _recipientType; } set { _recipientType = value; } }
        public long recipientId { get { return _recipientId; } set { _recipientId = value; } }

        private string _channelType;
        private long _channelId;
        private string _recipientType;
        private long _recipientId;
    }
}
