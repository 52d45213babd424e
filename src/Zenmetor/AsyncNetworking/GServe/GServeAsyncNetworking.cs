using System;

using LitJson;

using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Holds the client, device and authority that identify this networking session, together with
	/// the sequence and conversation state for messages to the server.
	/// </summary>
	public class GServeAsyncNetworking : IAsyncNetworking
	{
        #region "Constants"
        //authority types
        /// <summary>
        /// Specifies Facebook as the authentication authority.
        /// </summary>
        public const string AUTHORITY_FACEBOOK = "FACEBOOK"; 
		
        /// <summary>
        /// Specifies the use of the Apple game center as the authentication authority.
        /// </summary>
        public const string AUTHORITY_GAME_CENTER = "GAME_CENTER";

        /// <summary>
        /// Specifies the use of Twitter as the authentication authority.
        /// </summary>
        public const string AUTHORITY_TWITTER = "TWITTER";

        /// <summary>
        /// Specifies the use of MySpace as the authentication authority.
        /// </summary>
        public const string AUTHORITY_MYSPACE = "MYSPACE";

        /// <summary>
        /// Specifies the use of OpenFeint as the authentication authority.
        /// </summary>
        public const string AUTHORITY_OPENFIENT = "OPENFIENT";

        /// <summary>
        /// Specifies the use of Gmail as the authentication authority.
        /// </summary>
        public const string AUTHORITY_GMAIL = "GMAIL";

        /// <summary>
        /// Specifies the use of Google+ as the authentication authority.
        /// </summary>
        public const string AUTHORITY_GOOGLE_PLUS = "GOOGLE_PLUS";

        /// <summary>
        /// Specifies the use of Android as the device platform.
        /// </summary>
        public const string PLATFORM_ANDROID = "ANDROID";

        /// <summary>
        /// Specifies the use of Apple as the device platform (iPhone, iPad, iPod, etc).
        /// </summary>
        public const string PLATFORM_APPLE = "APPLE";

        /// <summary>
        /// Specifies the type of ID used by the given device as UDID (Apple platforms).
        /// </summary>
        public const string INSTALL_ID_TYPE_UDID = "UDID";

        /// <summary>
        /// Specifies the type of ID used by the given device as UUID (Android platform).
        /// </summary>
        public const string INSTALL_ID_TYPE_UUID = "UUID";

        /// <summary>
        /// Specifies "united states" as the default country.
        /// </summary>
        public const string DEFAULT_COUNTRY = "us";
        #endregion

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="Zenmetor.AsyncNetworking.GServe.GServeAsyncNetworking"/> class
        /// using the supplied server url.
		/// </summary>
		/// <param name='baseServerUrl'>
		/// Destination server URL.
		/// </param>
        /// <param name='sku'>
        /// Specifies the game's/application's SKU.
        /// </param>
        /// <param name='appVersion'>
        /// Specifies the version number of the application.
        /// </param>
        /// <param name='installIdType'>
        /// Specifies the type of device identifier that is being
        /// supplied. The suggested values for this field are
        /// supplied by this SDK and they are <seealso cref="INSTALL_ID_TYPE_UUID"/>
        /// and <seealso cref="INSTALL_ID_TYPE_UDID"/>. However, any string can be provided.
        /// </param>
        /// <param name='installIdValue'>
        /// Specifies the actual value for the given device identifier.
        /// </param>
        /// <param name='country'>
        /// Specifies the country of the device that will be using the application.
        /// If you don't know the country, just specify "us" by supplying <see cref="DEFAULT_COUNTRY">DEFAULT_COUNTRY</see>.
        /// </param>
        /// <param name='language'>
        /// Specifies the primary language being used locally on the device.
        /// </param>
        /// <param name='platform'>
        /// Specifies the platform/OS that the device is running on.
        /// The SDK provides <seealso cref="PLATFORM_ANDROID"/> and <seealso cref="PLATFORM_APPLE"/>, but
        /// any string can be supplied.
        /// </param>
        /// <param name='authority'>
        /// Specifies the authentication authority that will be used for this networking session.
        /// The SDK provides a list of common authorities but you can supply any string.
        /// </param>
		public GServeAsyncNetworking(string baseServerUrl, string sku, string appVersion, string installIdType, string installIdValue, string country, string language, string platform, string authority)
			: base()
		{
			_client = new Client(sku, new InstallId(installIdType, installIdValue), appVersion);

			_device = new Device(country, language, platform);

			_authority = authority;

			_baseServerUrl = baseServerUrl;

			// Message sequence numbers start at 1 for each new instance.
			_sequenceNumber = 1;

			// A fresh GUID identifies this conversation, so each instance is a separate
			// conversation.
			_conversation = Guid.NewGuid().ToString();
		}

		private Client _client;
		private Device _device;
		private string _authority;
		private string _baseServerUrl;
		private int _sequenceNumber;
		private string _conversation;
	}
}
