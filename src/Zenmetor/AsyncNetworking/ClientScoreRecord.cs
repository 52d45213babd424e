/*
 * Pairs a user identity with a dictionary of score values, both set by the constructor. The
 * private setters stop reassignment from outside, but the returned dictionary can still be
 * changed.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    // use composition to have a client-dependent score record
    public class ClientScoreRecord
    {
        public ClientScoreRecord(IUserIdentity userIdentity, Dictionary<string, object> data)
        {
            this.userIdentity = userIdentity;
            this.data = data;
        }

        public IUserIdentity userIdentity { get { return _userIdentity; } private set { _userIdentity = value; } }
        public Dictionary<string, object> data { get { return _data; } private set { _data = value; } }

        private IUserIdentity _userIdentity;
        private Dictionary<string, object> _data;
    }
}
