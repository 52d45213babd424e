using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe
{
    /// <summary>
    /// Notification data as a dictionary and text.
    /// </summary>
    public class NotificationMessageData
    {
        public Dictionary<string, object> dictionary { set { _dictionary = value; } }
        public string text { set { _text = value; } }

        private Dictionary<string, object> _dictionary;
        private string _text;
    }
}
