/*
 * A user as a response describes it: handle, avatar tokens, statistics, and a nullable id that
 * stays null when the response has none.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class ResponseUser
    {
        public List<Token> avatars { get { return _avatars; } set { _avatars = value; } }
        public string handle { get { return _handle; } set { _handle = value; } }
        public int? id { get { return _id; } set { _id = value; } }
        public Statistics statistics { get { return _statistics; } set { _statistics = value; } }

        private List<Token> _avatars;
        private string _handle;
        private int? _id;
        private Statistics _statistics;
    }
}
