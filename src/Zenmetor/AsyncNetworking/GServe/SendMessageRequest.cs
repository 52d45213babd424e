/*
 * Posts one message as a single notification to /notifications/post. The recipients are the avatar
 * ids of the message's recipient users, the sender is the executing user's avatar, and the message
 * data is serialized to JSON as the body.
 */
using System;
using LitJson;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class SendMessageRequest : Request, IRequest, ISendMessageRequest
    {
        private UserIdentity _executingUser;
        private ClientMessage _clientMessage;

        public SendMessageRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, ClientMessage clientMessage)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _clientMessage = clientMessage;
        }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/notifications/post"; } }

        /// <summary>
        /// One notification from the executing user's avatar to the recipients' avatars, with the
        /// message data as its body.
        /// </summary>
        protected override Message message
        {
            get
            {
                Notification notification = new Notification();
                // A new GUID is made each time the message is built, so every execution carries a
                // different transaction id.
                notification.transactionId = Guid.NewGuid().ToString();
                notification.notificationType = ConstValues.DEFAULT_NOTIFICATION_TYPE;
                notification.targetingType = ConstValues.DEFAULT_TARGETING_TYPE;
                notification.channelType = ConstValues.DEFAULT_CHANNEL_TYPE;
                notification.channelId = ConstValues.DEFAULT_CHANNEL_ID;
                notification.recipientType = ConstValues.DEFAULT_RECIPIENT_TYPE;
                notification.recipientIds = new long[_clientMessage.recipient.Length];
                for (int i = 0; i < _clientMessage.recipient.Length; i++)
                    notification.recipientIds[i] = ((UserIdentity)_clientMessage.recipient[i]).avatarId;
                notification.senderId = _executingUser.avatarId;
                // ReceiveMessagesRequest reads this body back with
                // JsonMapper.ToObject<NotificationMessageData>.
                notification.body = JsonMapper.ToJson(new NotificationMessageData(_clientMessage.data));
                // Each notification gets DEFAULT_TTL_SECONDS, which is 30 days.
                notification.ttlSeconds = ConstValues.DEFAULT_TTL_SECONDS;

                PostNotificationContent content = new PostNotificationContent();
                content.notifications = new Notification[] { notification };
                return CreateMessage(_executingUser, null, content);
            }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            status = RequestStatus.Success;
        }
    }
}
