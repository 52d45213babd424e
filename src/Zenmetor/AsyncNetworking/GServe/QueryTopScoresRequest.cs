using System;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Reads one page of the best score records under a sort field: limit records from offset on.
    /// </summary>
    public class QueryTopScoresRequest : Request, IRequest, IQueryTopScoresRequest
    {
        private UserIdentity _executingUser;
        private string[] _keys;
        private string _sortField;
        private ScoreSortOrder _sortOrder;
        private int _limit;
        private int _offset;
        private ServerScoreRecord[] _scores;

        public QueryTopScoresRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder sortOrder, int limit)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _keys = keys;
            _sortField = sortField;
            _sortOrder = sortOrder;
            _limit = limit;
        }

        public IServerScoreRecord[] scores { get { return _scores; } }

        /// <summary>
        /// Runs the query again for the page before this one (the first page stays the first).
        /// </summary>
        public void RequestPreviousPage()
        {
            _offset = Math.Max(0, _offset - _limit);
            Reset();
            Execute();
        }

        /// <summary>
        /// Runs the query again for the page after this one.
        /// </summary>
        public void RequestNextPage()
        {
            _offset += _limit;
            Reset();
            Execute();
        }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/scores/top"; } }

        protected override Message message
        {
            get
            {
                QueryScoresContent content = new QueryScoresContent();
                content.keys = _keys;
                content.sortField = _sortField;
                content.sortOrder = _sortOrder.ToString();
                content.limit = _limit;
                content.offset = _offset;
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
