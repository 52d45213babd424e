using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Picks which profiles and collections to fetch, and whether the result is pruned.
    /// </summary>
    public class GetAttributesContent
    {
        public bool pruned { set { _pruned = value; } }
        public List<string> profiles { set { _profiles = value; } }
        public List<string> collections { set { _collections = value; } }

        private bool _pruned;
        private List<string> _profiles;
        private List<string> _collections;
    }
}
