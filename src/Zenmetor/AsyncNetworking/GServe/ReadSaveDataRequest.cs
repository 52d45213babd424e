using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class ReadSaveDataRequest : Request, IRequest, IReadSaveDataRequest
    {
        private UserIdentity _executingUser;
        private Dictionary<string, object> _data;
        /// <summary>
        /// The same fields as the alien read, without _alien.
        /// </summary>
        private string[] _keys;
    }
}
