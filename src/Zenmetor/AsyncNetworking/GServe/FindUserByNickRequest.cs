namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class FindUserByNickRequest : Request, IRequest, IFindUserByNickRequest
    {
        /// <summary>
        /// Same string as UserLoginRequest's constant, so a single comparison covers both requests.
        /// </summary>
        public const string USER_DOESNT_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_DOESNT_EXISTS";

        private UserIdentity _userIdentity;
        private UserIdentity _user;
        private GServeAsyncNetworking _networkingInstance;
        private string _uniqueGameNick;
    }
}
