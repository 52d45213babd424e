using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// The score records to add: one collection per record, under the avatar it belongs to.
    /// </summary>
    public class AddScoresContent
    {
        public List<Collection> collections { get { return _collections; } set { _collections = value; } }

        private List<Collection> _collections;
    }
}
