/*
 * A time as a count of milliseconds; CreateMessage stores the current UTC time since the Unix
 * epoch in it.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Milliseconds
    {
        public long time { get { return _time; } set { _time = value; } }

        private long _time;

		public Milliseconds(long time)
		{
			this.time = time;
		}

		public Milliseconds()
		{
		}
    }
}
