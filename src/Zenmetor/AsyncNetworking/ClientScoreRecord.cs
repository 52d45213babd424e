using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    // use composition to have a client-dependent score record
    public class ClientScoreRecord
    {
        private IUserIdentity userIdentity { set { _userIdentity = value; } }
        private Dictionary<string, object> data { set { _data = value; } }

        private IUserIdentity _userIdentity;
        private Dictionary<string, object> _data;
    }
}
