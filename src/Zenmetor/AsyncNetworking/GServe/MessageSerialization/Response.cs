/*
 * Result of one server call: the response message, an integer status code and a location string.
 * The constructor sets all three, and each can still be changed afterwards.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	public class Response
	{
        public ResponseMessage message { get { return _message; } set { _message = value; } }
        public int statusCode { get { return _statusCode; } set { _statusCode = value; } }
        public string location { get { return _location; } set { _location = value; } }

		private ResponseMessage _message;
		private int _statusCode;
		private string _location;

		public Response(ResponseMessage message, int statusCode, string location)
		{
			this.message = message;
			this.statusCode = statusCode;
			this.location = location;
		}

	}
}
