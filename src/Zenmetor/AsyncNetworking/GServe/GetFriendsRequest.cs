namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class GetFriendsRequest : Request, IRequest, IGetFriendsRequest
    {
        private UserIdentity _executingUser;
        /// <summary>
        /// If this array is exposed as IUserIdentity[], storing any other IUserIdentity type into
        /// it throws ArrayTypeMismatchException.
        /// </summary>
        private UserIdentity[] _friends;
    }
}
