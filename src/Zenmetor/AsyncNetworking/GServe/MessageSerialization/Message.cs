/*
 * One outgoing request envelope as CreateMessage builds it: header, protocol version, sequence
 * number, conversation id, timestamp and content. Content is typed object so any content class
 * fits. Sequence counts 1, 2, 3 across the messages of one networking instance.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Message
    {
        public Header header { get { return _header; } set { _header = value; } }
        public int version { get { return _version; } set { _version = value; } }
        public int sequence { get { return _sequence; } set { _sequence = value; } }
        public string conversation { get { return _conversation; } set { _conversation = value; } }
        public Timestamp timestamp { get { return _timestamp; } set { _timestamp = value; } }
        public object content { get { return _content; } set { _content = value; } }

        private Header _header;
        private int _version;
        private int _sequence;
        private string _conversation;
        private Timestamp _timestamp;
        private object _content;
    }
}
