/*
 * Fetches the executing user's messages in two steps. The first pass polls /notifications/poll for
 * the avatar's notifications and records each one's sender avatar, data and id. ExecuteNextStep
 * then runs a second pass, which sends those avatar ids to /user/get. The returned users are
 * matched back by avatar id to build ServerMessage objects, and incoming friendship invitations
 * update the networking instance's shared friendshipStatuses. _currentState chooses the URL and
 * the message for each pass.
 */
using System.Collections.Generic;
using LitJson;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReceiveMessagesRequest : Request, IRequest, IReceiveMessagesRequest
    {
        private UserIdentity _executingUser;
        private GServeAsyncNetworking _networkingInstance;
        private ServerMessage[] _serverMessages;
        private List<ReceivedMessageInfo> _messagesInfo;
        /// <summary>
        /// Maps each returned user's first avatar id to that user, for lookup by notification
        /// origin.
        /// </summary>
        private SortedDictionary<int, UserIdentity> _userDict;
        /// <summary>
        /// Starts at ReceiveMessagesState, the zero default, and alone decides which step runs.
        /// </summary>
        private State _currentState;

        public ReceiveMessagesRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser)
            : base(networkingInstance)
        {
            _networkingInstance = networkingInstance;
            _executingUser = executingUser;
        }

        /// <summary>
        /// Null until the second step succeeds.
        /// </summary>
        public IServerMessage[] messages { get { return _serverMessages; } }

        protected override int messageProtocolVersion { get { return 1; } }

        protected override string serverUrlSuffix
        {
            get { return _currentState == State.ReceiveMessagesState ? "/notifications/poll" : "/user/get"; }
        }

        /// <summary>
        /// First the notifications to the executing user's avatar, then the users of the senders'
        /// avatars.
        /// </summary>
        protected override Message message
        {
            get
            {
                if (_currentState == State.ReceiveMessagesState)
                {
                    PollNotificationsContent content = new PollNotificationsContent();
                    content.channelType = ConstValues.DEFAULT_CHANNEL_TYPE;
                    content.channelId = ConstValues.DEFAULT_CHANNEL_ID;
                    content.recipientType = ConstValues.DEFAULT_RECIPIENT_TYPE;
                    content.recipientId = _executingUser.avatarId;
                    return CreateMessage(_executingUser, null, content);
                }
                List<Token> senders = new List<Token>();
                foreach (ReceivedMessageInfo info in _messagesInfo)
                    senders.Add(new Token(info.avatarId));
                return CreateMessage(_executingUser, null, senders);
            }
        }

        /// <summary>
        /// A notification's origin is its sender's avatar. A received invitation from a user who is
        /// not a friend makes that user's friendship pending.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            State state = _currentState;
            // Resetting before the error check means any failure or completion leaves the request
            // to start from the poll again.
            _currentState = State.ReceiveMessagesState;
            if (FailedWithResponseError(message))
                return;
            if (state == State.ReceiveMessagesState)
            {
                _messagesInfo = new List<ReceivedMessageInfo>();
                foreach (ResponseNotification notification in message.content.notifications)
                {
                    ReceivedMessageInfo info = new ReceivedMessageInfo();
                    // origin must be a decimal int string; anything else makes int.Parse throw
                    // FormatException.
                    info.avatarId = int.Parse(notification.origin);
                    // The body is JSON text mapped onto NotificationMessageData, whose
                    // ToMessageData gives the IMessageData.
                    info.data = JsonMapper.ToObject<NotificationMessageData>(notification.body).ToMessageData();
                    info.notificationId = notification.notificationId;
                    _messagesInfo.Add(info);
                }
                _currentState = State.GetSendersInfoState;
                // Runs even when there were no notifications, and then sends an empty sender list.
                ExecuteNextStep();
                return;
            }
            _userDict = new SortedDictionary<int, UserIdentity>();
            foreach (ResponseUser user in message.content.users)
                _userDict[user.avatars[0].id] = new UserIdentity(user);
            _serverMessages = new ServerMessage[_messagesInfo.Count];
            for (int i = 0; i < _serverMessages.Length; i++)
            {
                ReceivedMessageInfo info = _messagesInfo[i];
                // Throws KeyNotFoundException if a sender's avatar id is not among the returned
                // users.
                UserIdentity sender = _userDict[info.avatarId];
                _serverMessages[i] = new ServerMessage(sender, info.data, info.notificationId);
                FriendStatus friendStatus;
                // An invitation marks its sender IncomingRequestPending only when no status is
                // stored or the status is NotFriends, so any other stored status is kept.
                if (info.data is IFriendshipInvitationMessageData
                    && (!_networkingInstance.friendshipStatuses.TryGetValue(sender, out friendStatus) || friendStatus == FriendStatus.NotFriends))
                    _networkingInstance.friendshipStatuses[sender] = FriendStatus.IncomingRequestPending;
            }
            status = RequestStatus.Success;
        }

        /// <summary>
        /// Carries one notification's data from the first step to the second.
        /// </summary>
        private struct ReceivedMessageInfo
        {
            public int avatarId;
            public IMessageData data;
            public long notificationId;
        }

        private enum State
        {
            ReceiveMessagesState = 0,
            GetSendersInfoState = 1,
        }
    }
}
