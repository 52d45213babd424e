namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Wraps a millisecond time value.
    /// </summary>
    public class Timestamp
    {
        public Milliseconds milliseconds { set { _milliseconds = value; } }
        private Milliseconds _milliseconds;
    }
}
