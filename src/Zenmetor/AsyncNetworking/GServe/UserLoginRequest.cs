/*
 * Logs in with the nick and password sent as a zero-id identity. On success it builds the full
 * identity from the returned user and avatar ids and clears the networking instance's shared
 * friendshipStatuses.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class UserLoginRequest : Request, IRequest, IUserLoginRequest
    {
        public const string USER_DOESNT_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_DOESNT_EXISTS";

        private UserIdentity _userIdentity;
        /// <summary>
        /// Kept to reach the shared friendshipStatuses map after the response.
        /// </summary>
        private GServeAsyncNetworking _networkingInstance;
        private string _uniqueGameNick;
        private string _password;

        public UserLoginRequest(GServeAsyncNetworking networkingInstance, string uniqueGameNick, string password)
            : base(networkingInstance)
        {
            _networkingInstance = networkingInstance;
            _uniqueGameNick = uniqueGameNick;
            _password = password;
        }

        /// <summary>
        /// Null until the login succeeds.
        /// </summary>
        public IUserIdentity userIdentity { get { return _userIdentity; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/user/login"; } }

        protected override Message message
        {
            get { return CreateMessage(new UserIdentity(_uniqueGameNick, _password, 0, 0), null, null); }
        }

        /// <summary>
        /// The friendship statuses known so far were another user's, so a login forgets them.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            _userIdentity = new UserIdentity(_uniqueGameNick, _password, message.content.userId.Value, message.content.avatarId.Value);
            // Cleared only on success, so a failed login keeps the previous statuses.
            _networkingInstance.friendshipStatuses.Clear();
            status = RequestStatus.Success;
        }
    }
}
