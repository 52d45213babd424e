using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReadAlienSaveDataRequest : Request, IRequest, IReadAlienSaveDataRequest
    {
        private UserIdentity _executingUser;
        private UserIdentity _alien;
        private Dictionary<string, object> _data;
        /// <summary>
        /// _keys selects which entries are read into _data.
        /// </summary>
        private string[] _keys;
    }
}
