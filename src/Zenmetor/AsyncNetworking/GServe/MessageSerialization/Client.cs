/*
 * Describes the client application in each message header by SKU, install id and version. The
 * parameterless constructor leaves all three null, to be set property by property.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Client
    {
        public string sku { get { return _sku; } set { _sku = value; } }
        public InstallId installId { get { return _installId; } set { _installId = value; } }
        public string version { get { return _version; } set { _version = value; } }

        private string _sku;
        private InstallId _installId;
        private string _version;

        public Client(string sku, InstallId installId, string version)
		{
			this.sku = sku;
			this.installId = installId;
			this.version = version;
		}

		public Client()
		{
		}
    }
}
