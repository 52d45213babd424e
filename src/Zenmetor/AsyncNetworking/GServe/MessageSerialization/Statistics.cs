/*
 * Per-user statistics from a response, holding only the time of last contact in milliseconds.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Statistics
    {
        public Milliseconds lastContact { get { return _lastContact; } set { _lastContact = value; } }

        private Milliseconds _lastContact;
    }
}
