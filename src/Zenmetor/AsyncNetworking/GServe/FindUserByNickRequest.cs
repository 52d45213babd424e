/*
 * Finds a user by unique nick. It posts the nick as the credential handle to /user/find and turns
 * the first returned user into the result.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class FindUserByNickRequest : Request, IRequest, IFindUserByNickRequest
    {
        public const string USER_DOESNT_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_DOESNT_EXISTS";

        private UserIdentity _userIdentity;
        private UserIdentity _user;
        private GServeAsyncNetworking _networkingInstance;
        private string _uniqueGameNick;

        public FindUserByNickRequest(GServeAsyncNetworking networkingInstance, UserIdentity userIdentity, string uniqueGameNick)
            : base(networkingInstance)
        {
            _userIdentity = userIdentity;
            _uniqueGameNick = uniqueGameNick;
        }

        /// <summary>
        /// Null until a response succeeds.
        /// </summary>
        public IUserIdentity user { get { return _user; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/user/find"; } }

        protected override Message message
        {
            get { return CreateMessage(_userIdentity, null, new Credential { handle = _uniqueGameNick }); }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            // Only users[0] is read, and any further users are ignored; an empty list makes the
            // index throw.
            _user = new UserIdentity(message.content.users[0]);
            status = RequestStatus.Success;
        }
    }
}
