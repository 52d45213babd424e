using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    /// <summary>
    /// Message data made of a key-value dictionary. The dictionary can be read and set.
    /// </summary>
    public class DictionaryMessageData : IMessageData
    {
        public DictionaryMessageData()
        {
        }

        public Dictionary<string, object> dictionary { get { return _dictionary; } set { _dictionary = value; } }
        private Dictionary<string, object> _dictionary;
    }
}
