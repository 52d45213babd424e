/*
 * Submits score records to /scores/add: one collection per record, addressed by its user's avatar
 * id and holding the record's data as attributes.
 */
using System.Collections.Generic;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class SubmitScoresRequest : Request, IRequest, ISubmitScoresRequest
    {
        private UserIdentity _executingUser;
        private ClientScoreRecord[] _scores;

        public SubmitScoresRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, ClientScoreRecord[] scores)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _scores = scores;
        }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/scores/add"; } }

        /// <summary>
        /// Each record goes as a collection of its user's avatar, one attribute per field.
        /// </summary>
        protected override Message message
        {
            get
            {
                AddScoresContent content = new AddScoresContent();
                content.collections = new List<Collection>();
                foreach (ClientScoreRecord score in _scores)
                    content.collections.Add(new Collection(((UserIdentity)score.userIdentity).avatarId, null, null, Collection.AttributesOf(score.data)));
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
