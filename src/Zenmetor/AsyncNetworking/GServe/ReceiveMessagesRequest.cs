using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReceiveMessagesRequest : Request, IRequest, IReceiveMessagesRequest
    {
        private UserIdentity _executingUser;
        private GServeAsyncNetworking _networkingInstance;
        private ServerMessage[] _serverMessages;
        private List<ReceivedMessageInfo> _messagesInfo;
        /// <summary>
        /// SortedDictionary keeps int keys ordered and unique, so a repeated key holds a single
        /// entry.
        /// </summary>
        private SortedDictionary<int, UserIdentity> _userDict;
        /// <summary>
        /// Two phases: first fetch the messages, then fetch the senders' info. _currentState
        /// records which reply is awaited.
        /// </summary>
        private State _currentState;

        private struct ReceivedMessageInfo
        {
            /// <summary>
            /// The int key type matches _userDict's, so avatarId can look up a sender there.
            /// </summary>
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
