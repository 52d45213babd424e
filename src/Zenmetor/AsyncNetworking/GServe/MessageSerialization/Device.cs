/*
 * Country, language and platform of the device. GServeAsyncNetworking builds one in its
 * constructor, and CreateMessage puts that same object into every header.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Device
    {
        public string country { get { return _country; } set { _country = value; } }
        public string language { get { return _language; } set { _language = value; } }
        public string platform { get { return _platform; } set { _platform = value; } }

        private string _country;
        private string _language;
        private string _platform;

        public Device(string country, string language, string platform)
		{
			this.country = country;
			this.language = language;
			this.platform = platform;
		}
    }
}
