namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// The envelope for each request. Content is an object so any content type can go in it.
    /// </summary>
    public class Message
    {
        public Header header { set { _header = value; } }
        public int version { set { _version = value; } }
        public int sequence { set { _sequence = value; } }
        public string conversation { set { _conversation = value; } }
        public Timestamp timestamp { set { _timestamp = value; } }
        public object content { set { _content = value; } }

        private Header _header;
        private int _version;
        private int _sequence;
        private string _conversation;
        private Timestamp _timestamp;
        private object _content;
    }
}
