/*
 * Fixed strings and numbers shared by the request classes: collection names, notification defaults
 * and the ordinal layout of friend entries.
 */
namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
    public static class ConstValues
    {
        public const string FRESHNESS_NEW = "NEW";
        public const string FRESHNESS_EXISTING = "EXISTING";
        public const string PROFILE_SHARED = "SHARED";
        public const string PROFILE_PERSONAL = "PERSONAL";
        /// <summary>
        /// Mutation that the write requests send when the save collection has not been created yet.
        /// </summary>
        public const string DEFAULT_MUTATION_STRING = "b1de3cd8-97d3-410c-92e3-3fdec1a62237";
        public const string DEFAULT_COLLECTION_REVISION = "1.0.0";
        public const string DEFAULT_COLLECTION_PARTITION = "";
        public const int SINGLE_ATTRIBUTE_VALUE_ORDINAL = 0;
        public const string DEFAULT_CHANNEL_TYPE = "User";
        public const long DEFAULT_CHANNEL_ID = 1L;
        public const string DEFAULT_RECIPIENT_TYPE = "User";
        public const string DEFAULT_TARGETING_TYPE = "RECIPIENT";
        public const string DEFAULT_NOTIFICATION_TYPE = "CUSTOM";
        /// <summary>
        /// 2592000 seconds is 30 days, the ttl given to each posted notification.
        /// </summary>
        public const int DEFAULT_TTL_SECONDS = 2592000;
        public const string SAVE_COLLECTION_NAME = "SaveCollection";
        public const string APPROVED_FRIENDS_COLLECTION_NAME = "ApprovedFriendsCollection";
        public const string REQUESTED_FRIENDS_COLLECTION_NAME = "RequestedFriendsCollection";
        /// <summary>
        /// Ordinals index the values inside one friend entry: user id at 0 and avatar id at 1, two
        /// values in all.
        /// </summary>
        public const int FRIEND_ATTR_ORDINAL_USER_ID = 0;
        public const int FRIEND_ATTR_ORDINAL_AVATAR_ID = 1;
        public const int FRIEND_ATTR_COUNT = 2;
        /// <summary>
        /// Friend request entries add the invitation text at ordinal 2, three values in all.
        /// </summary>
        public const int FRIEND_REQUEST_ATTR_ORDINAL_USER_ID = 0;
        public const int FRIEND_REQUEST_ATTR_ORDINAL_AVATAR_ID = 1;
        public const int FRIEND_REQUEST_ATTR_ORDINAL_TEXT = 2;
        public const int FRIEND_REQUEST_ATTR_COUNT = 3;
    }
}
