/*
 * Content of a server response, one class shared by every request kind, where each field is filled
 * only when the response carries it. success, avatarId and userId are nullable, so an absent value
 * stays apart from false or 0. Strings and lists stay null when absent. GetCollection finds a
 * returned collection by name, and its values are then read through Collection.GetValues.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class ResponseContent
    {
        public bool? success { get { return _success; } set { _success = value; } }
        public string category { get { return _category; } set { _category = value; } }
        public List<Collection> collections { get { return _collections; } set { _collections = value; } }
        public InstallId installId { get { return _installId; } set { _installId = value; } }
        public string playerFreshness { get { return _playerFreshness; } set { _playerFreshness = value; } }
        public string sessionFreshness { get { return _sessionFreshness; } set { _sessionFreshness = value; } }
        public string error { get { return _error; } set { _error = value; } }
        public string details { get { return _details; } set { _details = value; } }
        public int? avatarId { get { return _avatarId; } set { _avatarId = value; } }
        public int? userId { get { return _userId; } set { _userId = value; } }
        public List<Credential> credentials { get { return _credentials; } set { _credentials = value; } }
        public List<ResponseUser> users { get { return _users; } set { _users = value; } }
        public string profile { get { return _profile; } set { _profile = value; } }
        public ResponseNotification[] notifications { get { return _notifications; } set { _notifications = value; } }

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

        /// <summary>
        /// The collection of that name in this response, or null when there is none.
        /// </summary>
        public Collection GetCollection(string name)
        {
            // Find gives the first collection with a matching name, so any later duplicates are
            // never reached. A missing list and a missing name both give null.
            return _collections == null ? null : _collections.Find(delegate(Collection c) { return c.name == name; });
        }
    }
}
