/*
 * Sends a friendship invitation as a composite request with a single step: it creates a
 * SendFriendshipInvitationRequestStep2, subscribes to the step's finish and executes it. When the
 * step finishes, its status is copied to this request. On success, a NotFriends status for the
 * invited user becomes OutgoingRequestPending. On failure or success, the handler unsubscribes and
 * drops the step.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;
using LitJson;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Sends a friendship invitation to one user.
	/// </summary>
	public class SendFriendshipInvitationRequest : CompositeRequest, IRequest, ISendMessageRequest
	{
		#region Fields
		private GServeAsyncNetworking _networkingInstance;
		private UserIdentity _executingUser;
		private UserIdentity _alien;
		private string _text;
		#endregion
		
		public SendFriendshipInvitationRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, UserIdentity alien, string text) 
		{			
			_networkingInstance = networkingInstance;
			this._executingUser = executingUser;
			
			this._alien = alien;
			this._text = text;
		}
		
		public override void StartRequestSequence()
		{
			this.NextRequest = new SendFriendshipInvitationRequestStep2(_networkingInstance, _executingUser, _alien, _text);
			// The handler is subscribed before Execute, because a step whose Execute throws sets a
			// final status at once and so fires FinishRequest inside the call.
			this.NextRequest.FinishRequest += this.FinishSendMessageRequestEventHandler;
			this.NextRequest.Execute();
		}
		
		private void FinishSendMessageRequestEventHandler()
		{
			this.status = this.NextRequest.status;
			
			if(this.NextRequest.status == RequestStatus.Failed)
			{
				this.NextRequest.FinishRequest -= this.FinishSendMessageRequestEventHandler;
				this.NextRequest = null;
			}
			else if(this.NextRequest.status == RequestStatus.Success)
			{
				SendMessageRequestStep2 request = this.NextRequest as SendMessageRequestStep2;
				
				FriendStatus friendshipStatus = _networkingInstance.friendshipStatuses[request.user];
				if(friendshipStatus == FriendStatus.NotFriends)
				{
					// Only NotFriends changes, so an existing friendship or pending request keeps
					// its status.
					_networkingInstance.friendshipStatuses[request.user] = FriendStatus.OutgoingRequestPending;
				}
				
				this.NextRequest.FinishRequest -= this.FinishSendMessageRequestEventHandler;
				this.NextRequest = null;
			}
		}
	}
}
