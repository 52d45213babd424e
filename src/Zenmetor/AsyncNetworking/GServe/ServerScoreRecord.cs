using System.Collections.Generic;
using Zenmetor.AsyncNetworking.GServe.MessageSerialization;

namespace Zenmetor.AsyncNetworking.GServe
{
	/// <summary>
	/// Implements IServerScoreRecord: a score record as the server returns it.
	/// </summary>
	public class ServerScoreRecord : IServerScoreRecord
	{
		private UserIdentity _userIdentity;
		private Dictionary<string, object> _data;
		
		public ServerScoreRecord(UserIdentity userIdentity, Dictionary<string, object> data)
		{
			_userIdentity = userIdentity;
			_data = data;
		}
		
		public IUserIdentity userIdentity { get { return _userIdentity; } }
		public Dictionary<string, object> data { get { return _data; } }
		
		/// <summary>
		/// The records of a score query's response: one per collection, with the user that the
		/// response names for the collection's avatar.
		/// </summary>
		public static ServerScoreRecord[] ReadAll(ResponseContent content)
		{
			ServerScoreRecord[] records = new ServerScoreRecord[content.collections.Count];
			for (int i = 0; i < records.Length; i++)
			{
				Collection collection = content.collections[i];
				ResponseUser user = content.users.Find(delegate(ResponseUser u) { return u.avatars[0].id == collection.avatarId; });
				records[i] = new ServerScoreRecord(new UserIdentity(user), collection.GetValues(null));
			}
			return records;
		}
	}
}
