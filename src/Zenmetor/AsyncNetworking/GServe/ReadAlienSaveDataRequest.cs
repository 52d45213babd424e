/*
 * Reads another user's save data. It requests the save collection with the alien passed to
 * CreateMessage, then keeps the values under the requested keys.
 */
using System.Collections.Generic;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReadAlienSaveDataRequest : Request, IRequest, IReadAlienSaveDataRequest
    {
        private UserIdentity _executingUser;
        private UserIdentity _alien;
        private Dictionary<string, object> _data;
        private string[] _keys;

        public ReadAlienSaveDataRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, UserIdentity alien, string[] keys)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _alien = alien;
            _keys = keys;
        }

        /// <summary>
        /// Null before a successful response.
        /// </summary>
        public Dictionary<string, object> data { get { return _data; } }

        protected override int messageProtocolVersion { get { return 1; } }
        protected override string serverUrlSuffix { get { return "/attributes/get"; } }

        protected override Message message
        {
            get { return CreateMessage(_executingUser, _alien, new GetAttributesContent(ConstValues.SAVE_COLLECTION_NAME)); }
        }

        protected override void handleResponse(ResponseMessage message)
        {
            if (FailedWithResponseError(message))
                return;
            Collection collection = message.content.GetCollection(ConstValues.SAVE_COLLECTION_NAME);
            // An absent collection gives an empty dictionary rather than null, so callers can look
            // up keys without a null check.
            _data = collection == null ? new Dictionary<string, object>() : collection.GetValues(_keys);
            status = RequestStatus.Success;
        }
    }
}
