/*
 * Fetches the executing user's friend list. It asks /attributes/get for the approved friends
 * collection and builds one UserIdentity from each attribute entry.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class GetFriendsRequest : Request, IRequest, IGetFriendsRequest
    {
        private UserIdentity _executingUser;
        private UserIdentity[] _friends;

        public GetFriendsRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
        }

        /// <summary>
        /// Null before a successful response; empty, not null, when the collection is absent.
        /// </summary>
        public IUserIdentity[] friends { get { return _friends; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/attributes/get"; } }

        protected override Message message
        {
            get { return CreateMessage(_executingUser, null, new GetAttributesContent(ConstValues.APPROVED_FRIENDS_COLLECTION_NAME)); }
        }

        /// <summary>
        /// One friend per entry of the approved friends collection.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            Collection collection = message.content.GetCollection(ConstValues.APPROVED_FRIENDS_COLLECTION_NAME);
            // A missing collection gives length 0, so the loop never dereferences the null
            // collection.
            _friends = new UserIdentity[collection == null ? 0 : collection.attributes.Count];
            for (int i = 0; i < _friends.Length; i++)
                _friends[i] = new UserIdentity(collection.attributes[i]);
            status = RequestStatus.Success;
        }
    }
}
