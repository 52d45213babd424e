namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class UserCreationRequest : Request, IRequest, IUserCreationRequest
    {
        /// <summary>
        /// Callers compare failureCode with this to tell a taken nick apart from other failures.
        /// </summary>
        public const string USER_EXISTS_FAILURE_CODE_STRING = "GSERVE_USER_ALREADY_EXISTS";

        private UserIdentity _userIdentity;
        private string _uniqueGameNick;
        private string _password;
    }
}
