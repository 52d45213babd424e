/*
 * Header of every outgoing message, holding the authorization, device and client that
 * CreateMessage fills for each request.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	public class Header
	{
        public Authorization authorization { get { return _authorization; } set { _authorization = value; } }
        public Device device { get { return _device; } set { _device = value; } }
        public Client client { get { return _client; } set { _client = value; } }

		private Authorization _authorization;
		private Device _device;
		private Client _client;
	}
}
