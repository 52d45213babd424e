using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// The step of a composite request that sends one message to one user.
	/// </summary>
	public class SendMessageRequestStep2 : SendMessageRequest
	{
		private UserIdentity _user;
		
		public SendMessageRequestStep2(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, UserIdentity user, IMessageData data)
			: base(networkingInstance, executingUser, new ClientMessage { recipient = new IUserIdentity[] { user }, data = data })
		{
			_user = user;
		}
		
		/// <summary>
		/// The recipient.
		/// </summary>
		public UserIdentity user
		{
			get { return _user; }
		}
	}
	
	/// <summary>
	/// Sends the invitation to the alien, then keeps it among the executing user's requested
	/// friends, where OutgoingFriendshipInvitationsRequest lists it.
	/// </summary>
	public class SendFriendshipInvitationRequestStep2 : SendMessageRequestStep2
	{
		private UserIdentity _executingUser;
		private string _text;
		private bool _invitationSent;
		
		public SendFriendshipInvitationRequestStep2(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, UserIdentity alien, string text)
			: base(networkingInstance, executingUser, alien, new FriendshipInvitationMessageData(text))
		{
			_executingUser = executingUser;
			_text = text;
		}
		
		protected override string serverUrlSuffix
		{
			get { return _invitationSent ? "/attributes/set" : base.serverUrlSuffix; }
		}
		
		protected override Message message
		{
			get
			{
				if (!_invitationSent)
					return base.message;
				return CreateMessage(_executingUser, null, new SetAttributesContent(new Collection(_executingUser.avatarId,
					ConstValues.REQUESTED_FRIENDS_COLLECTION_NAME, null, user.CreateFriendEntry(_text))));
			}
		}
		
		protected override void handleResponse(ResponseMessage message)
		{
			if (FailedWithResponseError(message))
				return;
			_invitationSent = !_invitationSent;
			if (_invitationSent)
				ExecuteNextStep();
			else
				status = RequestStatus.Success;
		}
	}
}
