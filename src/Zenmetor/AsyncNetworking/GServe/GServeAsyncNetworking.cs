using System;
using System.Collections.Generic;
using System.Threading;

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
		private Dictionary<UserIdentity, FriendStatus> _friendshipStatuses = new Dictionary<UserIdentity, FriendStatus>();

		/// <summary>
		/// The server URL that each request's URL suffix is appended to.
		/// </summary>
		public string baseURL
		{
			get { return _baseServerUrl; }
		}

		/// <summary>
		/// What this client knows of its friendship with each user it has invited, been invited by,
		/// accepted or broken with.
		/// </summary>
		public Dictionary<UserIdentity, FriendStatus> friendshipStatuses
		{
			get { return _friendshipStatuses; }
		}

		/// <summary>
		/// Builds the message of one request: a header that authorizes executingUser (and alien as
		/// its proxy, when the request acts on another user's data) from this device and client;
		/// the next sequence number of this conversation, counted from 1; the time; the content.
		/// </summary>
		public Message CreateMessage(UserIdentity executingUser, UserIdentity alien, int version, object content)
		{
			Authorization authorization = new Authorization();
			authorization.credential = new Credential { authority = _authority, handle = executingUser.uniqueGameNick, externalId = executingUser.password };
			authorization.user = new Token(executingUser.userId);
			authorization.avatar = new Token(executingUser.avatarId);
			if (alien != null)
				authorization.proxies = new Authorization[] { new Authorization { user = new Token(alien.userId), avatar = new Token(alien.avatarId) } };

			Message message = new Message();
			message.header = new Header { authorization = authorization, device = _device, client = _client };
			message.version = version;
			message.sequence = Interlocked.Increment(ref _sequenceNumber) - 1;
			message.conversation = _conversation;
			message.timestamp = new Timestamp { milliseconds = new Milliseconds(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) };
			message.content = content;
			return message;
		}

		/// <summary>
		/// Called with each response that a request handled: the conversation goes on under the id
		/// that the server answered with.
		/// </summary>
		public void ResponseReceived(ResponseMessage message)
		{
			if (message.conversation != null)
				_conversation = message.conversation;
		}

		public IUserCreationRequest CreateUserCreationRequest(string uniqueGameNick, string password)
		{
			return new UserCreationRequest(this, uniqueGameNick, password);
		}

		public IUserLoginRequest CreateUserLoginRequest(string uniqueGameNick, string password)
		{
			return new UserLoginRequest(this, uniqueGameNick, password);
		}

		public IReadSaveDataRequest CreateReadSaveDataRequest(IUserIdentity executingUser, string[] keys)
		{
			return new ReadSaveDataRequest(this, (UserIdentity)executingUser, keys);
		}

		public IWriteSaveDataRequest CreateWriteSaveDataRequest(IUserIdentity executingUser, Dictionary<string, object> data)
		{
			return new WriteSaveDataRequest(this, (UserIdentity)executingUser, data);
		}

		public IReadAlienSaveDataRequest CreateReadAlienSaveDataRequest(IUserIdentity executingUser, IUserIdentity alien, string[] keys)
		{
			return new ReadAlienSaveDataRequest(this, (UserIdentity)executingUser, (UserIdentity)alien, keys);
		}

		public IWriteAlienSaveDataRequest CreateWriteAlienSaveDataRequest(IUserIdentity executingUser, IUserIdentity alien, Dictionary<string, object> data)
		{
			return new WriteAlienSaveDataRequest(this, (UserIdentity)executingUser, (UserIdentity)alien, data);
		}

		public ISubmitScoresRequest CreateSubmitScoresRequest(IUserIdentity executingUser, ClientScoreRecord[] scores)
		{
			return new SubmitScoresRequest(this, (UserIdentity)executingUser, scores);
		}

		public IQueryUserScoresRequest CreateQueryUserScoresRequest(IUserIdentity executingUser, IUserIdentity[] users, string[] keys)
		{
			return new QueryUserScoresRequest(this, (UserIdentity)executingUser, users, keys);
		}

		public IQueryTopScoresRequest CreateQueryTopScoresRequest(IUserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder sortOrder, int limit)
		{
			return new QueryTopScoresRequest(this, (UserIdentity)executingUser, keys, sortField, sortOrder, limit);
		}

		public IQueryScoresAroundRequest CreateQueryScoresAroundRequest(IUserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder order, IServerScoreRecord scoreRecord, int limit, ScoresAroundPlacement pos)
		{
			return new QueryScoresAroundRequest(this, (UserIdentity)executingUser, keys, sortField, order, scoreRecord, limit, pos);
		}

		public ISendMessageRequest CreateSendMessageRequest(IUserIdentity executingUser, ClientMessage message)
		{
			return new SendMessageRequest(this, (UserIdentity)executingUser, message);
		}

		public IReceiveMessagesRequest CreateReceiveMessagesRequest(IUserIdentity executingUser)
		{
			return new ReceiveMessagesRequest(this, (UserIdentity)executingUser);
		}

		public IDismissMessagesRequest CreateDismissMessagesRequest(IUserIdentity executingUser, IServerMessage[] messages)
		{
			return new DismissMessagesRequest(this, (UserIdentity)executingUser, messages);
		}

		public IFindUserByNickRequest CreateFindUserByNickRequest(IUserIdentity executingUser, string uniqueGameNick)
		{
			return new FindUserByNickRequest(this, (UserIdentity)executingUser, uniqueGameNick);
		}

		public IGetFriendsRequest CreateGetFriendsRequest(IUserIdentity executingUser)
		{
			return new GetFriendsRequest(this, (UserIdentity)executingUser);
		}

		public IBreakFriendshipRequest CreateBreakFriendshipRequest(IUserIdentity executingUser, IUserIdentity friend)
		{
			return new BreakFriendshipRequest(this, (UserIdentity)executingUser, (UserIdentity)friend);
		}

		/// <summary>
		/// A user met here for the first time counts as not a friend yet.
		/// </summary>
		public ISendMessageRequest CreateSendFriendshipInvitationRequest(IUserIdentity executingUser, IUserIdentity alien, string text)
		{
			if (!_friendshipStatuses.ContainsKey((UserIdentity)alien))
				_friendshipStatuses[(UserIdentity)alien] = FriendStatus.NotFriends;
			return new SendFriendshipInvitationRequest(this, (UserIdentity)executingUser, (UserIdentity)alien, text);
		}

		public IAcceptFriendshipInvitationRequest CreateAcceptFriendshipInvitationRequest(IUserIdentity executingUser, IServerMessage friendshipInvitation)
		{
			return new AcceptFriendshipInvitationRequest(this, (UserIdentity)executingUser, (ServerMessage)friendshipInvitation);
		}

		public IOutgoingFriendshipInvitationsRequest CreateOutgoingFriendshipInvitationsRequest(IUserIdentity executingUser)
		{
			return new OutgoingFriendshipInvitationsRequest(this, (UserIdentity)executingUser);
		}
	}

	/// <summary>
	/// NotFriends is 0, so a user with no status yet reads as not a friend.
	/// </summary>
	public enum FriendStatus
	{
		NotFriends = 0,
		OutgoingRequestPending = 1,
		IncomingRequestPending = 2,
		Friends = 3,
	}
}
