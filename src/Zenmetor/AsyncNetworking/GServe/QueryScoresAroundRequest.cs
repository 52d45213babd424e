/*
 * Queries score records near a reference record and exposes the records parsed from the reply. The
 * constructor only stores its arguments. The message getter turns them into a QueryScoresContent,
 * taking the reference value from the record's own data under the sort field. handleResponse then
 * fills scores and marks the request successful.
 */
using System;
using System.Globalization;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Reads up to limit score records placed relative to a record's value of the sort field: the
    /// nearest ones on the placement's side, in sort order.
    /// </summary>
    public class QueryScoresAroundRequest : Request, IRequest, IQueryScoresAroundRequest
    {
        private UserIdentity _executingUser;
        private string[] _keys;
        private string _sortField;
        private ScoreSortOrder _order;
        private IServerScoreRecord _scoreRecord;
        private int _limit;
        private ScoresAroundPlacement _pos;
        private ServerScoreRecord[] _scores;

        public QueryScoresAroundRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder order, IServerScoreRecord scoreRecord, int limit, ScoresAroundPlacement pos)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _keys = keys;
            _sortField = sortField;
            _order = order;
            _scoreRecord = scoreRecord;
            _limit = limit;
            _pos = pos;
        }

        /// <summary>
        /// Null until a successful response has been handled, so it is null before completion and
        /// after an error reply.
        /// </summary>
        public IServerScoreRecord[] scores { get { return _scores; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/scores/around"; } }

        protected override Message message
        {
            get
            {
                QueryScoresContent content = new QueryScoresContent();
                content.keys = _keys;
                content.sortField = _sortField;
                // The enum member's name is sent as text, not its numeric value.
                content.sortOrder = _order.ToString();
                content.limit = _limit;
                // The placement also goes out as its member name.
                content.placement = _pos.ToString();
                // The reference value comes from the record's data at the sort field. It is
                // formatted with the invariant culture, so a value of 1.5 is sent as "1.5" on
                // every locale rather than "1,5".
                content.value = Convert.ToString(_scoreRecord.data[_sortField], CultureInfo.InvariantCulture);
                // The second argument is null here, whereas BreakFriendshipRequest passes the
                // other user.
                return CreateMessage(_executingUser, null, content);
            }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            // Replaces any earlier result with every record parsed from the reply content.
            _scores = ServerScoreRecord.ReadAll(message.content);
            status = RequestStatus.Success;
        }
    }
}
