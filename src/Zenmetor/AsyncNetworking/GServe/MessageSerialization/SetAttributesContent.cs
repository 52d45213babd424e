/*
 * Content of a write request: a profile and the collections to store in it. The constructor copies
 * the passed collections into a new list, and calling it with none gives an empty list.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public class SetAttributesContent
    {
        public string profile { get { return _profile; } set { _profile = value; } }
        public List<Collection> collections { get { return _collections; } set { _collections = value; } }

        private string _profile;
        private List<Collection> _collections;

        /// <summary>
        /// Sets the given collections of the shared profile, where GetAttributesContent reads them.
        /// </summary>
        public SetAttributesContent(params Collection[] collections)
        {
            this.profile = ConstValues.PROFILE_SHARED;
            this.collections = new List<Collection>(collections);
        }
    }
}
