using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    /// <summary>
    /// Message data made of a key-value dictionary. The dictionary can only be set.
    /// </summary>
    public class DictionaryMessageData : IMessageData
    {
        public DictionaryMessageData()
        {
        }

        public Dictionary<string, object> dictionary { set { _dictionary = value; } }
        private Dictionary<string, object> _dictionary;
    }
}
