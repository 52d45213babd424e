/*
 * A time wrapped as a nested Milliseconds object, as message timestamps and attribute expirations
 * carry it.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Timestamp
    {
        public Milliseconds milliseconds { get { return _milliseconds; } set { _milliseconds = value; } }
        private Milliseconds _milliseconds;
    }
}
