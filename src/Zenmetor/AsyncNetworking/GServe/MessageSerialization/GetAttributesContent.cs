/*
 * Content of a read request: the collection names to fetch, the profiles to read them from and a
 * pruned flag. The constructor fills all three, and calling it with no names gives an empty
 * collection list.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class GetAttributesContent
    {
        public bool pruned { get { return _pruned; } set { _pruned = value; } }
        public List<string> profiles { get { return _profiles; } set { _profiles = value; } }
        public List<string> collections { get { return _collections; } set { _collections = value; } }

        private bool _pruned;
        private List<string> _profiles;
        private List<string> _collections;

        /// <summary>
        /// Asks for the named collections of the shared profile, unpruned.
        /// </summary>
        public GetAttributesContent(params string[] collections)
        {
            this.pruned = false;
            // The profile is the same one SetAttributesContent writes to, so a read finds what a
            // write stored.
            this.profiles = new List<string> { ConstValues.PROFILE_SHARED };
            this.collections = new List<string>(collections);
        }
    }
}
