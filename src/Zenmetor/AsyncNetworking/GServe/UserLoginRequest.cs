namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class UserLoginRequest : Request, IRequest, IUserLoginRequest
    {
        /// <summary>
        /// Same value as FindUserByNickRequest's constant, so keep the two matching.
        /// </summary>
        public const string USER_DOESNT_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_DOESNT_EXISTS";

        private UserIdentity _userIdentity;
        private GServeAsyncNetworking _networkingInstance;
        private string _uniqueGameNick;
        private string _password;
    }
}
