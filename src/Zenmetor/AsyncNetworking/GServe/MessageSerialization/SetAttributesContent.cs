using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Sets the attribute collections that belong to one profile.
    /// </summary>
    public class SetAttributesContent
    {
        public string profile { set { _profile = value; } }
        public List<Collection> collections { set { _collections = value; } }

        private string _profile;
        private List<Collection> _collections;
    }
}
