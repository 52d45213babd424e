namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Nested proxies make this a recursive structure that can chain authorizations.
    /// </summary>
    public class Authorization
    {
        public Credential credential { set { _credential = value; } }

        public Token avatar { set { _avatar = value; } }
        public Token user { set { _user = value; } }

        public Authorization[] proxies { set { _proxies = value; } }

        private Credential _credential;
        private Token _avatar;
        private Token _user;
        private Authorization[] _proxies;
    }
}
