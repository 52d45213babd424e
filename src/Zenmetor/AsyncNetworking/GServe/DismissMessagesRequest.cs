/*
 * Acknowledges received server messages in one step. It collects their notification ids, posts
 * them for the executing user's avatar to /notifications/ack, and sets Success when the response
 * carries no error.
 */
using System;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class DismissMessagesRequest : Request, IRequest, IDismissMessagesRequest
    {
        private UserIdentity _executingUser;
        private ServerMessage[] _messages;

        public DismissMessagesRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, IServerMessage[] messages)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            // Every message must be a ServerMessage, as ReceiveMessagesRequest produces; any other
            // IServerMessage makes the cast throw InvalidCastException.
            _messages = Array.ConvertAll(messages, delegate(IServerMessage m) { return (ServerMessage)m; });
        }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/notifications/ack"; } }

        /// <summary>
        /// Acknowledges the messages' notifications, so that they are not received again.
        /// </summary>
        protected override Message message
        {
            get
            {
                AckNotificationsContent content = new AckNotificationsContent();
                content.notificationIds = Array.ConvertAll(_messages, delegate(ServerMessage m) { return m.notificationId; });
                // The notifications were addressed to this avatar, so it is the recipient being
                // acknowledged.
                content.recipientId = _executingUser.avatarId;
                return CreateMessage(_executingUser, null, content);
            }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            // Returns early when FailedWithResponseError reports an error, so Success is set only
            // for responses without one.
            if (FailedWithResponseError(message))
                return;
            status = RequestStatus.Success;
        }
    }
}
