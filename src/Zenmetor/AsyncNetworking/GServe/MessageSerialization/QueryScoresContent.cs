namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    /// <summary>
    /// Selects score records, with the fields named in keys (all when keys is null): those of the
    /// listed avatars, or up to limit records ranked by sortField in sortOrder, from offset on or
    /// placed (a ScoresAroundPlacement name) relative to the sort field's value.
    /// </summary>
    public class QueryScoresContent
    {
        public string[] keys { get; set; }
        public int[] avatarIds { get; set; }
        public string sortField { get; set; }
        public string sortOrder { get; set; }
        public int limit { get; set; }
        public int offset { get; set; }
        public string placement { get; set; }
        public string value { get; set; }
    }
}
