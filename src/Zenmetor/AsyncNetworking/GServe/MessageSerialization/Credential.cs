/*
 * Credential inside an authorization: the authority string, a handle and an external id, which
 * CreateMessage fills from the executing user's nick and password. It also has a user field typed
 * as a user from a response.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Credential
    {
        public string authority { get { return _authority; } set { _authority = value; } }
        public string externalId { get { return _externalId; } set { _externalId = value; } }
        public string handle { get { return _handle; } set { _handle = value; } }
        public ResponseUser user { get { return _user; } set { _user = value; } }

        private string _authority;
        private string _externalId;
        private string _handle;
        private ResponseUser _user;
    }
}
