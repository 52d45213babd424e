/*
 * Lists the invitations the executing user has sent. It reads the requested friends collection and
 * turns each entry into an OutgoingFriendshipInvitation that holds the alien user and the
 * invitation text.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class OutgoingFriendshipInvitationsRequest : Request, IRequest, IOutgoingFriendshipInvitationsRequest
    {
        private UserIdentity _executingUser;
        private OutgoingFriendshipInvitation[] _invitations;

        public OutgoingFriendshipInvitationsRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
        }

        /// <summary>
        /// Null before success; empty when the collection is absent.
        /// </summary>
        public OutgoingFriendshipInvitation[] invitations { get { return _invitations; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/attributes/get"; } }

        protected override Message message
        {
            get { return CreateMessage(_executingUser, null, new GetAttributesContent(ConstValues.REQUESTED_FRIENDS_COLLECTION_NAME)); }
        }

        /// <summary>
        /// One invitation per entry of the requested friends collection, with the text it was sent
        /// with.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            Collection collection = message.content.GetCollection(ConstValues.REQUESTED_FRIENDS_COLLECTION_NAME);
            _invitations = new OutgoingFriendshipInvitation[collection == null ? 0 : collection.attributes.Count];
            for (int i = 0; i < _invitations.Length; i++)
            {
                Collection.Attribute entry = collection.attributes[i];
                _invitations[i] = new OutgoingFriendshipInvitation();
                // The same entry supplies both the user identity and, at ordinal 2, the text.
                _invitations[i].alien = new UserIdentity(entry);
                // The cast expects a string at that ordinal: null passes through, and a value of
                // another type throws InvalidCastException.
                _invitations[i].data = new FriendshipInvitationMessageData((string)entry.GetValue(ConstValues.FRIEND_REQUEST_ATTR_ORDINAL_TEXT));
            }
            status = RequestStatus.Success;
        }
    }
}
