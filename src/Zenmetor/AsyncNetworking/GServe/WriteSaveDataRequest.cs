/*
 * Writes the executing user's own save data in two steps. The first step reads the save collection
 * to learn its mutation; ExecuteNextStep then sets the attributes with that mutation. The state
 * chooses the URL and the message, and it returns to the read step before each response is
 * examined, so every run first reads a fresh mutation.
 */
using System.Collections.Generic;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class WriteSaveDataRequest : Request, IRequest, IWriteSaveDataRequest
    {
        private UserIdentity _executingUser;
        private Dictionary<string, object> _data;
        private string _collectionName;
        private State _currentState;
        /// <summary>
        /// Read in step one and sent with the write; DEFAULT_MUTATION_STRING when the collection
        /// does not exist yet.
        /// </summary>
        private string _mutation;

        public WriteSaveDataRequest(GServeAsyncNetworking networkingInstance, UserIdentity executingUser, Dictionary<string, object> data)
            : base(networkingInstance)
        {
            _executingUser = executingUser;
            _data = data;
            _collectionName = ConstValues.SAVE_COLLECTION_NAME;
        }

        protected override int messageProtocolVersion { get { return 1; } }

        protected override string serverUrlSuffix
        {
            get { return _currentState == State.ReadMutationState ? "/attributes/get" : "/attributes/set"; }
        }

        protected override Message message
        {
            get
            {
                if (_currentState == State.ReadMutationState)
                    return CreateMessage(_executingUser, null, new GetAttributesContent(_collectionName));
                return CreateMessage(_executingUser, null, new SetAttributesContent(
                    new Collection(_executingUser.avatarId, _collectionName, _mutation, Collection.AttributesOf(_data))));
            }
        }

        /// <summary>
        /// A collection never written is at the default mutation. After the write, successful or
        /// not, the next execution reads the mutation again.
        /// </summary>
        protected override void handleResponse(ResponseMessage message)
        {
            State state = _currentState;
            // Reset before the error check, so a failure in either step leaves the request at the
            // read step.
            _currentState = State.ReadMutationState;
            if (FailedWithResponseError(message))
                return;
            if (state == State.ReadMutationState)
            {
                Collection collection = message.content.GetCollection(_collectionName);
                _mutation = collection == null ? ConstValues.DEFAULT_MUTATION_STRING : collection.mutation;
                _currentState = State.WriteSaveDataState;
                // Must follow the assignment of _mutation, which the write message reads.
                ExecuteNextStep();
            }
            else
            {
                status = RequestStatus.Success;
            }
        }

        private enum State
        {
            ReadMutationState = 0,
            WriteSaveDataState = 1,
        }
    }
}
