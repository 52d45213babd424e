namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Carries the version, sequence and conversation of the request, with a timestamp and the
    /// response content.
    /// </summary>
    public class ResponseMessage
    {
        public int version { get { return _version; } set { _version = value; } }
        public int sequence { get { return _sequence; } set { _sequence = value; } }
        public string conversation { get { return _conversation; } set { _conversation = value; } }
        public Timestamp timestamp { get { return _timestamp; } set { _timestamp = value; } }
        public ResponseContent content { get { return _content; } set { _content = value; } }

        /// <summary>
        /// The version that the response document states at its top, beside the message, so that
        /// it can be read before the message itself is.
        /// </summary>
        public int messageProtocolVersion { get { return _version; } }

        private int _version;
        private int _sequence;
        private string _conversation;
        private Timestamp _timestamp;
        private ResponseContent _content;
    }
}
