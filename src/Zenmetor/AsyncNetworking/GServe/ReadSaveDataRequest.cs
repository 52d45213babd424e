/*
 * Reads the executing user's own save data from the save collection and keeps the values under the
 * requested keys.
 */
using System.Collections.Generic;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReadSaveDataRequest : Request, IRequest, IReadSaveDataRequest
    {
        private UserIdentity _executingUser;
        private Dictionary<string, object> _data;
        private string[] _keys;

        public ReadSaveDataRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, string[] keys)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _keys = keys;
        }

        /// <summary>
        /// Null until handleResponse succeeds, and never null after that.
        /// </summary>
        public Dictionary<string, object> data { get { return _data; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/attributes/get"; } }

        protected override Message message
        {
            // Passes null as the second argument, where ReadAlienSaveDataRequest passes the alien.
            get { return CreateMessage(_executingUser, null, new GetAttributesContent(ConstValues.SAVE_COLLECTION_NAME)); }
        }

        /// <summary>
        /// Save data that was never written reads as empty.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            Collection collection = message.content.GetCollection(ConstValues.SAVE_COLLECTION_NAME);
            _data = collection == null ? new Dictionary<string, object>() : collection.GetValues(_keys);
            status = RequestStatus.Success;
        }
    }
}
