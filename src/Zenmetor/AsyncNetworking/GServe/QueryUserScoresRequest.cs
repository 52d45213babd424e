/*
 * Queries the score records of a list of users by avatar id and exposes the parsed records. The
 * message getter rebuilds the id list from the users each time it is read, and handleResponse
 * stores the records and marks the request successful.
 */
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Reads the score records of the given users.
    /// </summary>
    public class QueryUserScoresRequest : Request, IRequest, IQueryUserScoresRequest
    {
        private UserIdentity _executingUser;
        private IUserIdentity[] _users;
        private string[] _keys;
        private ServerScoreRecord[] _scores;

        public QueryUserScoresRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, IUserIdentity[] users, string[] keys)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _users = users;
            _keys = keys;
        }

        /// <summary>
        /// Null until a successful response has been handled, including after an error reply.
        /// </summary>
        public IServerScoreRecord[] scores { get { return _scores; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/scores/users"; } }

        protected override Message message
        {
            get
            {
                QueryScoresContent content = new QueryScoresContent();
                content.keys = _keys;
                // One id per user, in the same order; an empty users array gives an empty id list.
                content.avatarIds = new int[_users.Length];
                for (int i = 0; i < _users.Length; i++)
                    content.avatarIds[i] = ((UserIdentity)_users[i]).avatarId;
                return CreateMessage(_executingUser, null, content);
            }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            _scores = ServerScoreRecord.ReadAll(message.content);
            status = RequestStatus.Success;
        }
    }
}
