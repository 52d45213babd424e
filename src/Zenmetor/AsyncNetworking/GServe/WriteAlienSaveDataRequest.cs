using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class WriteAlienSaveDataRequest : Request, IRequest, IWriteAlienSaveDataRequest
    {
        private UserIdentity _executingUser;
        private UserIdentity _alien;
        private Dictionary<string, object> _data;
        private string _collectionName;
        /// <summary>
        /// Writes take two steps: read the mutation, then write using it. ReadMutationState is 0,
        /// so it is the default.
        /// </summary>
        private State _currentState;
        private string _mutation;

        private enum State
        {
            ReadMutationState = 0,
            WriteSaveDataState = 1,
        }
    }
}
