using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Implements IUserIdentity Interface.
	/// Note regarding mutability: according to REST protocol guidelines User Identity
	/// should be an immutable object. This is not so in this case for simplicity
	/// because of anticipated frequent changes involving user properties. 
	/// </summary>
	public class UserIdentity : IUserIdentity
	{
		private string _uniqueGameNick;
		private string _password;
		private int _userId;
		private int _avatarId;
		
		public UserIdentity(string uniqueGameNick, string password, int userId, int avatarId)
		{
			_uniqueGameNick = uniqueGameNick;
			_password = password;
			_userId = userId;
			_avatarId = avatarId;
		}
		
		/// <summary>
		/// Without a password the identity stores an empty string rather than null.
		/// </summary>
		public UserIdentity(string uniqueGameNick, int userId, int avatarId)
		{
			_uniqueGameNick = uniqueGameNick;
			_password = "";
			_userId = userId;
			_avatarId = avatarId;
		}
		
		/// <summary>
		/// The user that the server describes, under its first avatar.
		/// </summary>
		public UserIdentity(ResponseUser user)
			: this(user.handle, user.id.Value, user.avatars[0].id)
		{
		}
		
		/// <summary>
		/// The user of a friend entry: the attribute's name is the nick, and its values hold the
		/// ids at the ordinals that ConstValues gives.
		/// </summary>
		public UserIdentity(Collection.Attribute friendEntry)
			: this(friendEntry.name,
				int.Parse((string)friendEntry.GetValue(ConstValues.FRIEND_ATTR_ORDINAL_USER_ID)),
				int.Parse((string)friendEntry.GetValue(ConstValues.FRIEND_ATTR_ORDINAL_AVATAR_ID)))
		{
		}
		
		public string uniqueGameNick { get { return _uniqueGameNick; } }
		public string password { get { return _password; } }
		public int userId { get { return _userId; } }
		public int avatarId { get { return _avatarId; } }
		
		/// <summary>
		/// This user's entry in a friends collection, with any further values (an invitation's
		/// text) after the ids.
		/// </summary>
		public Collection.Attribute CreateFriendEntry(params string[] more)
		{
			string[] values = new string[ConstValues.FRIEND_ATTR_COUNT + more.Length];
			values[ConstValues.FRIEND_ATTR_ORDINAL_USER_ID] = _userId.ToString();
			values[ConstValues.FRIEND_ATTR_ORDINAL_AVATAR_ID] = _avatarId.ToString();
			more.CopyTo(values, ConstValues.FRIEND_ATTR_COUNT);
			return new Collection.Attribute(_uniqueGameNick, values);
		}
		
		/// <summary>
		/// Identities of one user are equal whatever instance holds them, so they can key
		/// GServeAsyncNetworking.friendshipStatuses.
		/// </summary>
		public override bool Equals(object other)
		{
			UserIdentity identity = other as UserIdentity;
			return identity != null && identity._userId == _userId;
		}
		
		public override int GetHashCode()
		{
			return _userId;
		}
	}
}
