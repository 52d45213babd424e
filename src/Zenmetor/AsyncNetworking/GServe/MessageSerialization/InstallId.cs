/*
 * A device identifier made of a type string and a value. The parameterless constructor leaves both
 * null.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class InstallId
    {
        public string type { get { return _type; } set { _type = value; } }
        public string value { get { return _value; } set { _value = value; } }

        private string _type;
        private string _value;

		public InstallId(string type, string value)
		{
			this.type = type;
			this.value = value;
		}

		public InstallId()
		{
		}
    }
}
