/*
 * Accepts a friendship invitation in two server round trips that share one request object. The
 * first writes attributes to update both users' friend collections, and the second acknowledges
 * the invitation's notification. _friendsWritten selects the URL suffix and the message for the
 * current step.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Makes the sender of a received invitation and the executing user friends: each enters the
	/// other's approved friends and the invitation leaves the sender's requested friends; then the
	/// invitation's notification is acknowledged.
	/// </summary>
	public class AcceptFriendshipInvitationRequest : Request, IRequest, IAcceptFriendshipInvitationRequest
	{
		private GServeAsyncNetworking _networkingInstance;
		private UserIdentity _executingUser;
		private ServerMessage _invitation;
		private bool _friendsWritten;
		
		public AcceptFriendshipInvitationRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, ServerMessage invitation)
			: base(networkingInstance)
		{
			_networkingInstance = networkingInstance;
			_executingUser = executingUser;
			_invitation = invitation;
		}
		
		protected override int messageProtocolVersion { get { return 1; } }
		
		protected override string serverUrlSuffix
		{
			get { return _friendsWritten ? "/notifications/ack" : "/attributes/set"; }
		}
		
		protected override Message message
		{
			get
			{
				UserIdentity sender = (UserIdentity)_invitation.sender;
				if (!_friendsWritten)
					return CreateMessage(_executingUser, sender, new SetAttributesContent(
						new Collection(_executingUser.avatarId, ConstValues.APPROVED_FRIENDS_COLLECTION_NAME, null, sender.CreateFriendEntry()),
						new Collection(sender.avatarId, ConstValues.APPROVED_FRIENDS_COLLECTION_NAME, null, _executingUser.CreateFriendEntry()),
						new Collection(sender.avatarId, ConstValues.REQUESTED_FRIENDS_COLLECTION_NAME, null, new Collection.Attribute(_executingUser.uniqueGameNick))));
				AckNotificationsContent content = new AckNotificationsContent();
				content.notificationIds = new long[] { _invitation.notificationId };
				content.recipientId = _executingUser.avatarId;
				return CreateMessage(_executingUser, null, content);
			}
		}
		
		protected override void handleResponse(ResponseMessage message)
		{
			// A failed response ends the request without flipping the step, so no acknowledgement
			// is sent.
			if (FailedWithResponseError(message))
				return;
			// The first success sets the flag and sends the acknowledgement step. The second
			// clears it, records the sender as Friends in the shared friendshipStatuses and
			// reports success.
			_friendsWritten = !_friendsWritten;
			if (_friendsWritten)
			{
				ExecuteNextStep();
				return;
			}
			_networkingInstance.friendshipStatuses[(UserIdentity)_invitation.sender] = FriendStatus.Friends;
			status = RequestStatus.Success;
		}
	}
}
