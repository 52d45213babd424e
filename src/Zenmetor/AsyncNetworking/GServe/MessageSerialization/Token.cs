/*
 * Wraps an integer id for user and avatar references; the parameterless constructor leaves the id
 * at 0.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	public class Token
	{
        public int id { get { return _id; } set { _id = value; } }
        private int _id;

		public Token(int id)
		{
			this.id = id;
		}

		public Token()
		{
		}
	}
}
