using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class WriteSaveDataRequest : Request, IRequest, IWriteSaveDataRequest
    {
        private UserIdentity _executingUser;
        private Dictionary<string, object> _data;
        private string _collectionName;
        /// <summary>
        /// Two steps: read the mutation, then write the save data. ReadMutationState is 0, so it is
        /// the default.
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
