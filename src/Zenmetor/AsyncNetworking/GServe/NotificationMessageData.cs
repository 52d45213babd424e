using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Notification data as a dictionary and text: the body of a notification that carries a
    /// message, the text of a friendship invitation or the dictionary of any other message.
    /// </summary>
    public class NotificationMessageData
    {
        public Dictionary<string, object> dictionary { get { return _dictionary; } set { _dictionary = value; } }
        public string text { get { return _text; } set { _text = value; } }

        private Dictionary<string, object> _dictionary;
        private string _text;

        public NotificationMessageData()
        {
        }

        public NotificationMessageData(IMessageData data)
        {
            if (data is IFriendshipInvitationMessageData)
                _text = ((IFriendshipInvitationMessageData)data).text;
            else
                _dictionary = ((DictionaryMessageData)data).dictionary;
        }

        /// <summary>
        /// The message data that this body carries: a text makes it a friendship invitation.
        /// </summary>
        public IMessageData ToMessageData()
        {
            if (_text != null)
                return new FriendshipInvitationMessageData(_text);
            DictionaryMessageData data = new DictionaryMessageData();
            data.dictionary = _dictionary;
            return data;
        }
    }
}
