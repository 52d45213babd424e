/*
 * Authorization block of a message header: a credential, user and avatar tokens, and proxies that
 * nest further authorizations. CreateMessage puts one proxy entry in it when a request acts on
 * another user.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class Authorization
    {
        public Credential credential { get { return _credential; } set { _credential = value; } }

        public Token avatar { get { return _avatar; } set { _avatar = value; } }
        public Token user { get { return _user; } set { _user = value; } }

        public Authorization[] proxies { get { return _proxies; } set { _proxies = value; } }

        private Credential _credential;
        private Token _avatar;
        private Token _user;
        private Authorization[] _proxies;
    }
}
