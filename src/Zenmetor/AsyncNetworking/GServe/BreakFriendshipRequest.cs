/*
 * Sends one attribute write that clears each user's entry for the other from both approved-friends
 * collections. When the reply succeeds, it records the pair as not friends in the networking
 * instance's friendshipStatuses. The constructor only stores its arguments. The overrides supply
 * the body, endpoint suffix and protocol version, and handleResponse consumes the reply.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Takes the friend and the executing user out of each other's approved friends.
	/// </summary>
	public class BreakFriendshipRequest : Request, IRequest, IBreakFriendshipRequest
	{
		/// <summary>
		/// Kept here so handleResponse can reach friendshipStatuses.
		/// </summary>
		private GServeAsyncNetworking _networkingInstance;
		private UserIdentity _executingUser;
		private UserIdentity _friend;
		
		public BreakFriendshipRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, UserIdentity friend)
			: base(networkingInstance)
		{
			_networkingInstance = networkingInstance;
			_executingUser = executingUser;
			_friend = friend;
		}
		
		protected override int messageProtocolVersion { get { return 1; } }
		protected override string serverUrlSuffix { get { return "/attributes/set"; } }
		
		/// <summary>
		/// An entry without values is one that the write removes.
		/// </summary>
		protected override Message message
		{
			get
			{
				// Both sides go in one message, each keyed by its own avatarId: the executing
				// user's collection drops the friend's uniqueGameNick, and the friend's collection
				// drops the executing user's.
				return CreateMessage(_executingUser, _friend, new SetAttributesContent(
					new Collection(_executingUser.avatarId, ConstValues.APPROVED_FRIENDS_COLLECTION_NAME, null, new Collection.Attribute(_friend.uniqueGameNick)),
					new Collection(_friend.avatarId, ConstValues.APPROVED_FRIENDS_COLLECTION_NAME, null, new Collection.Attribute(_executingUser.uniqueGameNick))));
			}
		}
		
		protected override void handleResponse(ResponseMessage message)
		{
			// On an error reply the method returns before touching friendshipStatuses, so the
			// stored status for the friend is left as it was.
			if (FailedWithResponseError(message))
				return;
			// Written before status becomes Success, so code that sees Success also finds the
			// updated friendship status.
			_networkingInstance.friendshipStatuses[_friend] = FriendStatus.NotFriends;
			status = RequestStatus.Success;
		}
	}
}
