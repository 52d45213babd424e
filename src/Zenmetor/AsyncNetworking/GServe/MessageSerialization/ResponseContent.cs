using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Fields from every kind of response in one type. Nullable ones stay null when the server
    /// leaves them out.
    /// </summary>
    public class ResponseContent
    {
        public bool? success { set { _success = value; } }
        public string category { set { _category = value; } }
        public List<Collection> collections { set { _collections = value; } }
        public InstallId installId { set { _installId = value; } }
        public string playerFreshness { set { _playerFreshness = value; } }
        public string sessionFreshness { set { _sessionFreshness = value; } }
        public string error { set { _error = value; } }
        public string details { set { _details = value; } }
        public int? avatarId { set { _avatarId = value; } }
        public int? userId { set { _userId = value; } }
        public List<Credential> credentials { set { _credentials = value; } }
        public List<ResponseUser> users { set { _users = value; } }
        public string profile { set { _profile = value; } }
        public ResponseNotification[] notifications { set { _notifications = value; } }

        private bool? _success;
        private string _category;
        private List<Collection> _collections;
        private InstallId _installId;
        private string _playerFreshness;
        private string _sessionFreshness;
        private string _error;
        private string _details;
        private int? _avatarId;
        private int? _userId;
        private List<Credential> _credentials;
        private List<ResponseUser> _users;
        private string _profile;
        private ResponseNotification[] _notifications;
    }
}
