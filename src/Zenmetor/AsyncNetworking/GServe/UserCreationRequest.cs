/*
 * Creates an account. It sends a header identity built from the nick and password with zero ids,
 * and on success builds the user identity from the new user and avatar ids that the server
 * returns.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class UserCreationRequest : Request, IRequest, IUserCreationRequest
    {
        public const string USER_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_ALREADY_EXISTS";

        private UserIdentity _userIdentity;
        private string _uniqueGameNick;
        private string _password;

        public UserCreationRequest(GServeAsyncNetworking networkingInstance, string uniqueGameNick, string password)
            : base(networkingInstance)
        {
            _uniqueGameNick = uniqueGameNick;
            _password = password;
        }

        /// <summary>
        /// Null until the creation succeeds.
        /// </summary>
        public IUserIdentity userIdentity { get { return _userIdentity; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/user/create"; } }

        /// <summary>
        /// The new user's nick and password travel in the header's credential.
        /// </summary>
        protected override Message message
        {
            // No content object is sent; the zero ids mark an identity the server has not assigned
            // yet.
            get { return CreateMessage(new UserIdentity(_uniqueGameNick, _password, 0, 0), null, null); }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            // A successful response must carry both userId and avatarId for the identity to be
            // built.
            _userIdentity = new UserIdentity(_uniqueGameNick, _password, message.content.userId.Value, message.content.avatarId.Value);
            status = RequestStatus.Success;
        }
    }
}
