namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Carries the version, sequence and conversation of the request, with a timestamp and the
    /// response content.
    /// </summary>
    public class ResponseMessage
    {
        public int version { set { _version = value; } }
        public int sequence { set { _sequence = value; } }
        public string conversation { set { _conversation = value; } }
        public Timestamp timestamp { set { _timestamp = value; } }
        public ResponseContent content { set { _content = value; } }

        private int _version;
        private int _sequence;
        private string _conversation;
        private Timestamp _timestamp;
        private ResponseContent _content;
    }
}
